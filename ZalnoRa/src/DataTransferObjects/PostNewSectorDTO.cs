/*
 * Carries the request that adds a sector to a device or removes it, and the reply, whose Result
 * holds only Success and Errors.
 */
using System;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    /// <summary>
    /// Store the Sector detail info to post service
    /// </summary>
    public class NewSectorDTO
    {
        /// <summary>
        /// Unique device code of user
        /// </summary>
        public string DeviceCode { get; set; }

        /// <summary>
        /// Id of sector tp post to service
        /// </summary>
        public int SectorId { get; set; }

        /// <summary>
        /// Boolean status of sector to post to service true for add sectors
        /// </summary>
        public bool Status { get; set; }
    }


    /// <summary>
    /// Store the result of post new sector
    /// </summary>
    public class Result
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }
    }

    /// <summary>
    /// Store the response model of posting new sector
    /// </summary>
    public class PostNewSectorResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// The property shares its name with the Result type, and C# resolves both. Any other type
        /// named Result in this namespace would clash with this one.
        /// </summary>
        public Result Result { get; set; }
    }
}
