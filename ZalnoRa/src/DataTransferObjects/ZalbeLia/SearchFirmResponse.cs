/*
 * Reply envelope whose Result is a flat list of FirmDTO entries, with no success wrapper.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects.ZalbeLia
{
    public class SearchFirmResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public List<FirmDTO> Result { get; set; }
    }
}
