/*
 * Gives a category's minimum number both as an integer and as display text.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class ProductionInfo
    {
        public string CategoryName { get; set; }
        public int MinimumNumber { get; set; }
        public string MinimumNumberText { get; set; }
    }
}
