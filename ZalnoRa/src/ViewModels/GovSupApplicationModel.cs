/*
 * Plain data holder pairing a tax number and pass code with a support id.
 */
namespace ZalnoRa.ViewModels
{
    public class GovSupApplicationModel
    {
        public string TaxNumber { get; set; }
        public string PassCode { get; set; }
        public int SupportId { get; set; }
    }
}
