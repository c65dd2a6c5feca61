/*
 * A reward's name and title, with its number held as a decimal.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class RewardObject
    {
        public string RewardName { get; set; }
        public decimal No { get; set; }
        public string Title { get; set; }
    }
}
