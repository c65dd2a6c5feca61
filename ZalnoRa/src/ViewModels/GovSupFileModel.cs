/*
 * Plain data holder pairing a file id with a tax number and pass code.
 */
namespace ZalnoRa.ViewModels
{
    public class GovSupFileModel
    {
        public int GovSupFileId { get; set; }
        public string TaxNumber { get; set; }
        public string PassCode { get; set; }
    }
}
