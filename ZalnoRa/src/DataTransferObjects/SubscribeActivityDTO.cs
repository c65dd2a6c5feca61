/*
 * Asks to subscribe the device DeviceCodeToSubscribe to activity Id, sent by the staff device
 * DeviceCode.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class SubscribeActivityDTO
    {
        public string DeviceCode { get; set; }
        public string DeviceCodeToSubscribe { get; set; }
        public int Id { get; set; }
    }
}
