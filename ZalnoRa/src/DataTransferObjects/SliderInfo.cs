/*
 * One slider entry with link, picture, name and creation time; AnnouncementId may be null.
 */
using System;

namespace ZalnoRa.DataTransferObjects
{
    public class SliderInfo
    {
        public int Id { get; set; }

        public string Url { get; set; }

        public int? AnnouncementId { get; set; }

        public string PictureUrl { get; set; }

        public string Name { get; set; }

        public DateTime CreatedOn { get; set; } 
    }
}
