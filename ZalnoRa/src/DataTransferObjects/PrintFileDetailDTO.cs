/*
 * Describes the details of government support application files. GovSupFileDetailResponse wraps a
 * result whose FileDetailsList holds one GovSupFileDetail per file, with dates, status, amount and
 * examiner contact.
 */
using System;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class GovSupFileDetail
    {
        /// <summary>
        /// Every id and date here is a string, so IntegrationId can't be compared with the int
        /// IntegrationId of GovSupApplication without converting it.
        /// </summary>
        public string FileId { get; set; }
        public string IntegrationId { get; set; }
        public string ApplicationNo { get; set; }
        public string ApplicationDate { get; set; }
        public string FileExaminedDate { get; set; }
        public string FileStatusId { get; set; }
        public string FileStatusDescription { get; set; }
        public string TCMBRetDate { get; set; }
        public string DeservedTL { get; set; }
        public string PersonnelEmail { get; set; }
        public string PersonnelPhone { get; set; }
        /// <summary>
        /// Typed as object, so the description may arrive as any JSON value, including null.
        /// </summary>
        public object FileDescription { get; set; }
        public string AbsenceInformDate { get; set; }
        public string AbsenceCompletionLastDate { get; set; }
        public string ReferenceNo { get; set; }
        public string PersonnelName { get; set; }
    }

    public class GovSupFileDetailResult
    {
        public bool Success { get; set; }

        /// <summary>
        /// Errors accept any JSON value, not only strings.
        /// </summary>
        public List<Object> Errors { get; set; }

        public List<GovSupFileDetail> FileDetailsList { get; set; }
    }

    public class GovSupFileDetailResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }

        public GovSupFileDetailResult Result { get; set; }
    }
}
