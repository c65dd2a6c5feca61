/*
 * Wraps export figures in the shared envelope. ExportNumberResult lists ExportNumberDTO entries,
 * each with a decimal value, an optional difference, a type id and name, and who last updated it,
 * plus a carousel timeout.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class ExportNumberDTO
    {
        public decimal Value { get; set; }
        /// <summary>
        /// Nullable, unlike Value, so an entry can arrive with no difference at all.
        /// </summary>
        public decimal? Diff { get; set; }

        public int ExportNumberTypeId { get; set; }

        public string ExportNumberTypeName { get; set; }
        public DateTime? LastUpdatedOn { set; get; }
        public int? LastUpdatedByUserId { set; get; }
        public string LastUpdatedByUser { set; get; }
        public string TimeInterval { get; set; }
    }

    public class ExportNumberInfo
    {
        public string Daily { get; set; }
        public string Monthly { get; set; }
        public string Annual { get; set; }

    }

    public class ExportNumberResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public ExportNumberResult Result { get; set; }
    }

    public class ExportNumberResult
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        public List<ExportNumberDTO> ExportNumberModels { get; set; }
        /// <summary>
        /// Null when the service sends no timeout.
        /// </summary>
        public int? ExportNumbersCarouselTimeout { get; set; }
    }
}
