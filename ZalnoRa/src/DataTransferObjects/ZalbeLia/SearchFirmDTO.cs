/*
 * Searches firms by name, category and subcategory for a device, one page at a time by index and
 * size.
 */
namespace ZalnoRa.DataTransferObjects.ZalbeLia
{
    public class SearchFirmDTO
    {
        public string FirmName { get; set; }

        public string CategoryName { get; set; }

        public string DeviceCode { get; set; }

        public string SubCategoryName { get; set; }


        public int PageSize { get; set; }

        public int PageIndex { get; set; }
    }
}
