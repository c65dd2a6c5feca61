/*
 * Reports a subscription outcome: success flag, errors, and the subscriber's email, name and firm.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class SubscribeActivityResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public string SubscriberEmail { get; set; }
        public string SubscriberName { get; set; }
        public string SubscriberFirm { get; set; }
    }
}
