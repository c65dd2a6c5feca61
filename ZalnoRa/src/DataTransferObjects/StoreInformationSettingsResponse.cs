/*
 * Reply envelope of Common/GetStoreInformationSettings around the app's settings.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class StoreInformationSettingsResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public StoreInformationSettingsDTO Result { get; set; }
    }
}
