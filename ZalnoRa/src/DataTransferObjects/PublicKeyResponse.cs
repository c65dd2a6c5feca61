/*
 * Reply envelope whose Result is a plain string instead of a nested result object.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class PublicKeyResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public string Result { get; set; }

    }
}
