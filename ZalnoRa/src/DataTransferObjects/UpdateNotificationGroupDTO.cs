/*
 * Sets one notification group's status on or off for a device.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class UpdateNotificationGroupDTO
    {
        public string DeviceCode { get; set; }
        public int NotificationGroupId { get; set; }
        public bool Status { get; set; }
    }
}
