/*
 * Carries a notification's id, url, title and whether it targets a group.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class NotificationDTO
    {
        public int id { get; set; }

        public string url { get; set; }

        public bool isGroupMessage { get; set; }

        public string title { get; set; }
    }
}
