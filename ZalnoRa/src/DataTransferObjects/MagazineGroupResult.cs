/*
 * Carries a success flag, error messages and the magazine groups for one request.
 */
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class MagazineGroupResult
    {
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public IList<MagazineGroupDTO> MagazineGroupsList { get; set; }
    }
}
