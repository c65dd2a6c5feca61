/*
 * Pairs a device code with a participant code for an activity subscription.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class SubscribeActivityEcartDTO
    {
        public string DeviceCode { get; set; }
        public string ParticipantCode { get; set; }
    }
}
