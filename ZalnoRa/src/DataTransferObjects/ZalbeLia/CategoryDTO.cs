/*
 * One directory category with its id, name and logo url.
 */
namespace ZalnoRa.DataTransferObjects.ZalbeLia
{
    public class CategoryDTO
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string LogoUrl { get; set; }
    }
}
