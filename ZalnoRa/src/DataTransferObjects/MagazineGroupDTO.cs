/*
 * Groups magazines under one name and picture; Magazines is an IList, so any list implementation
 * fits.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class MagazineGroupDTO
    {
        public int Id { get; set; }
        public string PictureUrl { get; set; }
        public string GroupName { get; set; }
        public IList<MagazineInfo> Magazines { get; set; }
    }
}
