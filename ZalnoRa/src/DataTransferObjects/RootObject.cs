/*
 * Holds an IP address record: ip and type as strings, the place fields typed as object so any
 * value shape fits, and a nested Location. Callers must check and cast the object fields before
 * use.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class RootObject
    {
        public string ip { get; set; }
        public string type { get; set; }
        public object continent_code { get; set; }
        public object continent_name { get; set; }
        public object country_code { get; set; }
        public object country_name { get; set; }
        public object region_code { get; set; }
        public object region_name { get; set; }
        public object city { get; set; }
        public object zip { get; set; }
        public object latitude { get; set; }
        public object longitude { get; set; }
        public Location location { get; set; }
    }

}
