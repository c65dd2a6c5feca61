/*
 * Sets whether a firm, by id, is a favourite for a device.
 */
namespace ZalnoRa.DataTransferObjects.ZalbeLia
{
    public class FavoriteFirmDTO
    {
        public string DeviceCode { get; set; }

        public int FirmId { get; set; }

        public bool Status { get; set; }
    }
}
