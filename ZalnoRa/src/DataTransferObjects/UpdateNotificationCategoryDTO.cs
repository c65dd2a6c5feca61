/*
 * Sets one notification category's status on or off for a device.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class UpdateNotificationCategoryDTO
    {
        public string DeviceCode { get; set; }
        public int NotificationCategoryId { get; set; }
        public bool Status { get; set; }
    }
}
