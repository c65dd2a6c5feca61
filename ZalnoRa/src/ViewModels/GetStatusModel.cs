/*
 * Carries a single integer fair file id and has no behavior.
 */
namespace ZalnoRa.ViewModels
{
    public class GetStatusModel
    {
        public int FairFileId { get; set; }
    }
}
