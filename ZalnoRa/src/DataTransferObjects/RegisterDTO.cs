/*
 * Registers a device: its code, token, operating system, app version and a re-registration flag.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class RegisterDTO
    {
        public string DeviceCode { get; set; }
        public bool ReRegister { get; set; }
        public string Token { get; set; }
        public string Os { get; set; }
        public string AppVersion { get; set; }
    }
}
