using System.Collections.Generic;

namespace Cake.Utilities
{
    public static class HashSetExtensions
    {
        /// <summary>
        /// Whether the two sets hold different items; a missing (null) set counts as empty.
        /// </summary>
        public static bool HasChangedHashSet<T>(this HashSet<T> original, HashSet<T> current)
        {
            if (original == null || original.Count == 0)
            {
                return current != null && current.Count > 0;
            }
            return current == null ? original.Count > 0 : !original.SetEquals(current);
        }
    }
}
