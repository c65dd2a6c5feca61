/*
 * Wraps a support detail reply; the result holds a success flag, errors and detailList, a list of
 * SupportTypeList entries.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class SupportTypeResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public SupportTypeResult Result { get; set; }
    }

    public class SupportTypeResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public List<SupportTypeList> detailList { get; set; }
    }
}
