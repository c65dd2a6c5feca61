/*
 * One event page: a Guid id, title, start and end DateTimes, location, external url, page content
 * and an event link.
 */
using System;

namespace ZalnoRa.DataTransferObjects
{
    public class CYRORIXEventModel
    {
        public Guid PageID { get; set; }

        public string Title { get; set; }

        public DateTime EventStartDate { get; set; }

        public DateTime EventEndDate { get; set; }

        public string EventLocation { get; set; }

        public string ExternalUrl { get; set; }

        public string PageContent { get; set; }

        public string EventLink { get; set; }
    }
}
