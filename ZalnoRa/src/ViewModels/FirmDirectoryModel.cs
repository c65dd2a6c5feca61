/*
 * Plain record of a firm name with its category and subcategory names.
 */
namespace ZalnoRa.ViewModels
{
    public class FirmDirectoryModel
    {
        public string FirmName { get; set; }
        public string CategoryName { get; set; }
        public string SubCategoryName { get; set; }
    }
}
