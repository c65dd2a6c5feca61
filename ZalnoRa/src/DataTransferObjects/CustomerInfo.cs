/*
 * A device's profile as Customer/GetProfileInfo returns it: the editable profile fields plus the
 * participant code, the staff flag and the push frequency (1 daily, 2 right away, 3 never). Also
 * sent as the request of the notification calls.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class CustomerInfo : UpdateProfileDTO
    {
        public string ParticipantCode { get; set; }
        public bool IsMobileAdmin { get; set; }
        public int PushNotificationFrequencyId { get; set; }
    }
}
