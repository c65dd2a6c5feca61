/*
 * Wraps a production info reply in the url, code and message envelope; the result adds a success
 * flag, errors and the minimumNumberList of ProductionInfo entries.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class ProductionInfoResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public ProductionInfoResult Result { get; set; }
    }
    public class ProductionInfoResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public List<ProductionInfo> minimumNumberList { get; set; }
    }
}
