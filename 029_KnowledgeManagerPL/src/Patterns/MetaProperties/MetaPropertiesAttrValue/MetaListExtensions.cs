using System.Collections.Generic;
using System.Linq;

namespace KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttrValue
{
    /// <summary>
    /// Makes the metaproperty grid's rows from lists of values.
    /// </summary>
    public static class MetaListExtensions
    {
        /// <summary>
        /// The values as one row.
        /// </summary>
        public static MetaList<T> ToMetaList<T>(this List<T> values)
        {
            return new MetaList<T>(values ?? new List<T>());
        }

        /// <summary>
        /// Each list of values as a row, in order.
        /// </summary>
        public static IEnumerable<MetaList<T>> ToMetaList<T>(this List<List<T>> rows)
        {
            return (rows ?? new List<List<T>>()).Select(values => values.ToMetaList()).ToList();
        }
    }
}
