/*
 * Wraps a magazine query reply: request url, status code, message and the list of MagazineInfo
 * results.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class MagazineResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public List<MagazineInfo> Result { get; set; }
    }
}
