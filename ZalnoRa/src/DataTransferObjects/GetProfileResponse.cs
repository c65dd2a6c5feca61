/*
 * Pairs GetProfileResult, which adds a CustomerInfo to the success flag and errors, with the reply
 * envelope that holds it as Result.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class GetProfileResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public CustomerInfo CustomerInfo { get; set; }
    }

    public class GetProfileResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public GetProfileResult Result { get; set; }
    }
}
