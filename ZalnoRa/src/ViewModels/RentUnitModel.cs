/*
 * Plain data holder with just a tax number and a pass code.
 */
namespace ZalnoRa.ViewModels
{
    public class RentUnitModel
    {
        public string TaxNumber { get; set; }
        public string PassCode { get; set; }
    }
}
