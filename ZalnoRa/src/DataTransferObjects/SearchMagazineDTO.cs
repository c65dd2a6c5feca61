/*
 * Searches magazines in one group by id, name, issue number or tag, plus a language code.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class SearchMagazineDTO
    {
        public int MagazineGroupId { get; set; }
        public int SearchId { get; set; }
        public string SearchName { get; set; }
        public int SearchIssueNumber { get; set; }
        public string SearchTag { get; set; }
        public string LanguageCode { get; set; }
    }
}
