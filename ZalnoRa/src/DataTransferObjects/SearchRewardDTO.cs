/*
 * Looks up a reward by No, sent here as a string.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class SearchRewardDTO
    {
        public string No { get; set; }
    }
}
