/*
 * Pairs a tax number with a pass code for a support lookup.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class SupportModel
    {
        public string TaxNumber { get; set; }
        public string PassCode { get; set; }
    }
}
