/*
 * Describes one magazine issue with ids, links and tags.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class MagazineInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int IssueNumber { get; set; }
        public string DocumentUrl { get; set; }
        public string PictureUrl { get; set; }

        public List<Tag> Tags { get; set; }
    }
}
