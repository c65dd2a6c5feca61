/*
 * Wraps a reply to a notification group update; its result carries only a success flag and error
 * messages, with no other payload.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class UpdateNotificationGroupDTOResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public UpdateNotificationGroupResult Result { get; set; }
    }

    public class UpdateNotificationGroupResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
    }
}
