/*
 * One support application: description, application number, date as a string, and integration and
 * support ids.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class SupportTypeList
    {
        public string Description { get; set; }
        public string ApplicationNo { get; set; }
        public string ApplicationDate { get; set; }
        public int IntegrationId { get; set; }
        public int SupportId { get; set; }
    }
}
