namespace ZalnoRa.ViewModels
{
    /// <summary>
    /// Request body that lists the fair applications of a member.
    /// </summary>
    public class FairApplicationModel
    {
        public string DeviceCode { get; set; }
        public string TaxNumber { get; set; }
    }
}
