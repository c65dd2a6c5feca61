/*
 * Wraps a MagazineGroupResult with the url, status code and message of the reply.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class MagazineGroupResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public MagazineGroupResult Result { get; set; }
    }
}
