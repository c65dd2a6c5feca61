/*
 * Reply envelope whose Result is a flat list of AnnouncmentObject items, with no success wrapper.
 */
using System.Collections.Generic;
using ZalnoRa.Models;

namespace ZalnoRa.DataTransferObjects
{
    public class SearchAnnouncmentResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public List<AnnouncmentObject> Result { get; set; }
    }
}
