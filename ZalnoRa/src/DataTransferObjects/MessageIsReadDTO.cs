/*
 * Identifies one message by id for a given device code.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class MessageIsReadDTO
    {
        public string DeviceCode { get; set; }

        public int MessageID { get; set; }
    }
}
