/*
 * One category with its id, name and the id of its parent.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class PCategoryInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int ParentCategoryId { get; set; }
    }
}
