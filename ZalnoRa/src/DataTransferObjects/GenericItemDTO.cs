/*
 * Describes content items. GenericItemResponse carries a list of GenericItemInfo directly as
 * Result, with no Success or Errors layer. Each item holds a title, descriptions, content, an
 * image, publish flags, timestamps, and an optional group id and page id.
 */
using System;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class GenericItemDTO
    {
        public GenericItemDTO()
        {

        }
    }

    public class GenericItemInfo
    {
        public int Id { get; set; }
        public int ItemTypeId { get; set; }
        /// <summary>
        /// Nullable, so an item need not belong to a GenericItemGroup.
        /// </summary>
        public int? GenericItemGroupId { get; set; }
        public Guid? PageId { get; set; }
        public string Title { get; set; }
        public string ShortDescription { get; set; }
        public string StaticContent { get; set; }
        public string PageContent { get; set; }
        public string PageImage { get; set; }
        public bool IsPublished { get; set; }
        public bool IsManuallyAdded { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
    }

    public class GenericItemResponse
    {
        public GenericItemResponse()
        {
            // Starts Result as an empty list, so a response built in code, or read from a payload
            // with no Result key, gives an empty list instead of null.
            Result = new List<GenericItemInfo>();
        }
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public List<GenericItemInfo> Result { get; set; }
    }
}
