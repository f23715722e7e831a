using System.Collections.Generic;

namespace KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttrValue
{
    /// <summary>
    /// The values of one metaproperty as a row of the metaproperty grid: one value for a simple metaproperty,
    /// all of them for a complex one.
    /// </summary>
    public class MetaList<T> : List<T>
    {
        public MetaList()
        {
        }

        public MetaList(IEnumerable<T> values)
            : base(values)
        {
        }
    }
}
