/*
 * One side menu entry: its title and icon, the page it opens and the name its visit is logged under.
 */
using System;

namespace ZalnoRa.ObjectClasses
{
    public class MasterMainPageMenuItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
        public Type TargetType { get; set; }
        public string ActivityLogSystemName { get; set; }
        public string Url { get; set; }
    }
}
