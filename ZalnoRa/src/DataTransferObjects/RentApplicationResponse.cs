/*
 * Wraps a rental application reply; the result holds a success flag, errors and the applications
 * in the GovSups list of RentApplicationList items.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class RentApplicationResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public RentApplicationResult Result { get; set; }
    }

    public class RentApplicationResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public List<RentApplicationList> GovSups { get; set; }
    }
}
