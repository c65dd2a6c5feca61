/*
 * Describes groups of content items, returned as a bare list in GenericItemGroupResponse.Result.
 * Each group has a title, a Sorting value kept as text, publish flags, timestamps and a source
 * URL.
 */
using System;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class GenericItemGroupDTO
    {
        public GenericItemGroupDTO()
        {

        }
    }

    public class GenericItemGroup
    {
        public int Id { get; set; }
        public int ItemTypeId { get; set; }
        public Guid? PageId { get; set; }
        public string Title { get; set; }
        public string Sorting { get; set; }
        public bool IsPublished { get; set; }
        public bool IsManuallyAdded { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// The lower-case names are kept as they stand because they are matched to payload keys by
        /// name.
        /// </summary>
        public bool isOfline { get; set; }
        public string sourceUrl { get; set; }
    }

    public class GenericItemGroupResponse
    {
        public GenericItemGroupResponse()
        {
            // Initialized here, so Result is never null unless something assigns null to it.
            Result = new List<GenericItemGroup>();
        }
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public List<GenericItemGroup> Result { get; set; }
    }
}
