/*
 * One rental application: integration id, reference and application numbers, and its date kept as
 * a string.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class RentApplicationList
    {
        public int IntegrationId { get; set; }
        public string ReferenceNo { get; set; }
        public string ApplicationNo { get; set; }
        public string ApplicationDate { get; set; }
    }
}
