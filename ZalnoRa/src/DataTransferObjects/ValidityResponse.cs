/*
 * Wraps a validity check reply; the result keeps the Validity object under the name CurrencyInfo,
 * next to the success flag and errors.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class ValidityResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public ValidityResult Result { get; set; }
    }

    public class ValidityResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public Validity CurrencyInfo { get; set; }
    }
}
