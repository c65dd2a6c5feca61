/*
 * Lists government support applications inside the shared envelope. Each has an int IntegrationId,
 * a reference number, an application number and a date kept as text.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class GovSupApplication
    {
        public int IntegrationId { get; set; }

        public string ReferenceNo { get; set; }

        public string ApplicationNo { get; set; }

        public string ApplicationDate { get; set; }
    }

    public class GovSupApplicationResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }

        public GovSupApplicationResult Result { get; set; }
    }

    public class GovSupApplicationResult
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        /// <summary>
        /// Null when the payload leaves out the list, since no constructor creates it.
        /// </summary>
        public List<GovSupApplication> GovSups { get; set; }
    }
}
