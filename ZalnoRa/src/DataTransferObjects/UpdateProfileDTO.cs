/*
 * The profile fields a device sends to Customer/UpdateProfileInfo.
 */
namespace ZalnoRa.DataTransferObjects
{
    /// <summary>
    /// Plain settable strings with no checks, so any of them may be null when serialized;
    /// CustomerInfo extends it, so the profile reply and the notification-call requests carry these
    /// same fields.
    /// </summary>
    public class UpdateProfileDTO
    {
        public string DeviceCode { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string CompanyName { get; set; }
        public string CompanyTaxNumber { get; set; }
        public string IdentityNumber { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string Instagram { get; set; }
        public string UserInfo { get; set; }
    }
}
