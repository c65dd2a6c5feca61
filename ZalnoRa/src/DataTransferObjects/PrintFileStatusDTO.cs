/*
 * Returns the absences recorded for a government support file as pairs of name and notes. Errors
 * are typed as Object, so any JSON value fits.
 */
using System;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class GovSupFileAbsenceList
    {
        public string AbsenceName { get; set; }

        public string Notes { get; set; }
    }

    public class GovSupFileAbsenceResult
    {
        public bool Success { get; set; }

        public List<Object> Errors { get; set; }

        public List<GovSupFileAbsenceList> Absences { get; set; }
    }

    public class GovSupFileAbsenceResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }

        public GovSupFileAbsenceResult Result { get; set; }
    }
}
