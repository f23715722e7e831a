using System.Collections.Generic;

namespace Cake.Engine
{
    public partial class Pattern_Group
    {
        /// <summary>
        /// Every pattern of the group with its weight in the group.
        /// </summary>
        public SortedList<Pattern, int> AllPatterns()
        {
            return Patterns();
        }
    }
}
