/*
 * Wraps a SubscribeActivityResult with the reply url, status code and message.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class SubscribeActivityResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public SubscribeActivityResult Result { get; set; }
    }
}
