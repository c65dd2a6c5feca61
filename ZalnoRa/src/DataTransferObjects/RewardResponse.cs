/*
 * Reply envelope whose Result is a flat list of RewardObject items, with no success wrapper.
 */
using System.Collections.Generic;
using ZalnoRa.Models;

namespace ZalnoRa.DataTransferObjects
{
    public class RewardResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public List<RewardObject> Result { get; set; }
    }
}
