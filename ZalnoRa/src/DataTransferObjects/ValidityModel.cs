/*
 * Pairs a tax number with a pass code for a validity check.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class ValidityModel
    {
        public string TaxNumber { get; set; }
        public string PassCode { get; set; }
    }
}
