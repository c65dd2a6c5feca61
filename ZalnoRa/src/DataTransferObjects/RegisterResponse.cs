/*
 * Wraps a device registration reply; the result carries an AppVersionUpdate flag alongside the
 * success flag and the error list.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class RegisterResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public RegisterResult Result { get; set; }
    }

    public class RegisterResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public bool AppVersionUpdate { get; set; }
    }
}
