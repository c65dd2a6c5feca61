/*
 * Wraps a category list reply; the result holds a success flag, errors and categoryList, each
 * entry linking to its parent by id.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class PCategoryResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public PCategoryResult Result { get; set; }
    }

    public class PCategoryResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public List<PCategoryInfo> categoryList { get; set; }
    }
}
