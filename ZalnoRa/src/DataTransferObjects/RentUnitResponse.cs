/*
 * Wraps a rent unit reply: url, code and message, then a result with a success flag, errors and
 * the rentUnits list.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class RentUnitResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public RentUnitResult Result { get; set; }
    }

    public class RentUnitResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public List<RentUnitList> rentUnits { get; set; }
    }
}
