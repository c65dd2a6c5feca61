/*
 * Location mirrors lower-case, underscore-separated keys by name. Every field except is_eu is
 * typed as object, so any JSON value is kept as it arrives.
 */
using Newtonsoft.Json;

namespace ZalnoRa.DataTransferObjects
{
    public class IpInfoDTO
    {
        public IpInfoDTO()
        {

        }
    }

    public class Location
    {
        public object geoname_id { get; set; }
        public object capital { get; set; }
        public object languages { get; set; }
        public object country_flag { get; set; }
        public object country_flag_emoji { get; set; }
        public object country_flag_emoji_unicode { get; set; }
        public object calling_code { get; set; }
        /// <summary>
        /// A plain bool, so it reads as false when the payload leaves it out.
        /// </summary>
        public bool is_eu { get; set; }
    }

}
