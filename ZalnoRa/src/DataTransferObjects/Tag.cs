/*
 * Pairs a numeric id with a display name for one magazine tag.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class Tag
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
