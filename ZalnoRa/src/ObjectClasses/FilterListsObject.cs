/*
 * Carries two ID lists, one of notification groups, one of notification categories.
 */
using System.Collections.Generic;

namespace ZalnoRa.ObjectClasses
{
    public class FilterListsObject
    {
        public List<int> notificationGroupIDs { get; set; }

        public List<int> notificationCategoryIDs { get; set; }
    }
}
