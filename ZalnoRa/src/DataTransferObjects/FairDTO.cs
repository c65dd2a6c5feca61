/*
 * Describes fairs and fair application files. FairResponse lists fairs by name and IntegrationId.
 * FairFileResponse lists files with their status and rescript ids. FairFileModel groups an
 * IntegrationId with a tax number and a pass code.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    /// <summary>
    /// Despite the plural name, each instance is a single fair.
    /// </summary>
    public class FairList
    {
        public string FairName { get; set; }
        public int IntegrationId { get; set; }

    }

    public class FairResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public FairResult Result { get; set; }
    }

    public class FairResult
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        public List<FairList> FairList { get; set; }
    }




    public class FairFileList
    {
        public string ApplicationNumber { get; set; }
        /// <summary>
        /// The date stays a string, so nothing here parses or checks it as a date.
        /// </summary>
        public string ApplicationDate { get; set; }
        public int IntegrationId { get; set; }
        public int FileStatusId { get; set; }
        public int RescriptId { get; set; }
    }

    public class FairFileResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public FairFileResult Result { get; set; }
    }

    public class FairFileResult
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        /// <summary>
        /// The lower-case name is kept as it stands. With Newtonsoft.Json's default settings, it
        /// still matches a key cased differently when reading.
        /// </summary>
        public List<FairFileList> fairFileList { get; set; }
    }

    public class FairFileModel
    {

        public  int IntegrationId { get; set; }

        public string TaxNumberApplied { get; set; }

        public string PassCode { get; set; }

    }
}
