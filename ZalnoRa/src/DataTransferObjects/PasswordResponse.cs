/*
 * Wraps a password reply in the usual envelope; its PasswordResult reports only a success flag and
 * error messages, with no other payload.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class PasswordResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public PasswordResult Result { get; set; }
    }
    public class PasswordResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
    }
}
