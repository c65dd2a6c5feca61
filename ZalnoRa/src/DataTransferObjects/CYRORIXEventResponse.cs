/*
 * Wraps an event list reply: url, code and message, then a result with a success flag, errors and
 * the CYRORIXEventModel entries.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class CYRORIXEventResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public CYRORIXEventResult Result { get; set; }
    }

    public class CYRORIXEventResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public List<CYRORIXEventModel> EventModels { get; set; }
    }
}
