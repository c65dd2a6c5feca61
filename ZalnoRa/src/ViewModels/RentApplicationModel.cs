/*
 * Plain data holder pairing a tax number and pass code with a unit id.
 */
namespace ZalnoRa.ViewModels
{
    public class RentApplicationModel
    {
        public string TaxNumber { get; set; }
        public string PassCode { get; set; }
        public int UnitId { get; set; }
    }
}
