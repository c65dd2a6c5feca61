/*
 * Supports paged Gtip searches. SearchGtipDTO carries the search term and the page settings, and
 * GtipResponse returns a GtipResult with the matching GtipInfo codes and names.
 */
using System;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class GtipDTO
    {
        public GtipDTO()
        {

        }
    }

    public class SearchGtipDTO
    {
        /// <summary>
        /// An instance left at its defaults asks for page index 0 with a page size of 15.
        /// </summary>
        public SearchGtipDTO()
        {
            PageIndex = 0;
            PageSize = 15;
        }

        public string SearchTerm { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }

    public class GtipInfo
    {
        public int Id { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
    }

    public class GtipResult
    {
        /// <summary>
        /// Both lists start empty, so reading Errors or GtipList never meets null unless null is
        /// assigned later.
        /// </summary>
        public GtipResult()
        {
            this.Errors = new List<string>();
            this.GtipList = new List<GtipInfo>();
        }
        public bool Success { get; set; }
        public List<string> Errors { get; set; }

        public List<GtipInfo> GtipList { get; set; }
    }

    public class GtipResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public GtipResult Result { get; set; }
    }
}
