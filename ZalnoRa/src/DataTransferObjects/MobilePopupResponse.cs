/*
 * Nests a popup reply in three layers: the response envelope, a result with a success flag and
 * errors, and the popup model with url, message text and active and photo flags.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class MobilePopupResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public MobilePopupDTO Result { get; set; }
    }

    public class MobilePopupDTO
    {
        public bool Success { get; set; }
        /// <summary>
        /// Typed object, so any error shape fits; cast before reading.
        /// </summary>
        public object Errors { get; set; }
        public MobilePopupModel MobilePopupModel { get; set; }
    }

    public class MobilePopupModel
    {
        public string Url { get; set; }
        public string PopupMessage { get; set; }
        public bool IsActive { get; set; }
        public bool HasPhoto { get; set; }
    }
}
