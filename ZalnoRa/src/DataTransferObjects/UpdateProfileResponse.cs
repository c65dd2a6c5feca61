/*
 * Reply envelope holding the url, status code, message and a Result object.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class UpdateProfileResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public Result Result { get; set; }
    }
}
