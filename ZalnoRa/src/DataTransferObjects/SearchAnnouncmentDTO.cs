/*
 * Filters an announcement search for one device by text, category and group ids, favourites and a
 * specific-option flag, paged by index and size; EventGroupMessage and IsNews are nullable, so
 * each can also be left null.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class SearchAnnouncmentDTO
    {
        public string DeviceCode { get; set; }
        public string SearchName { get; set; }
        public List<int> NotificationCategoryIds { get; set; }
        public List<int> NotificationGroupIds { get; set; }
        public bool? EventGroupMessage { get; set; }
        public bool IsSpecificOption { get; set; }
        public bool FavoritesOnly { get; set; }
        public bool? IsNews { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}
