#region Using Directives



#endregion

namespace Cake.Indexer.PatternsTree.EnumInverseIndexer
{
    /// <summary>
    /// Special category to EnumInverseIndexer consisting of the different types of brotherhoods, which could be found in an ITR
    /// </summary>
    public enum EnumPrefixesOrSuffixes
    {
        /// <summary>
        /// Brotherhood of type 'Prefixe' 
        /// </summary>
        Prefixe = 1,
        /// <summary>
        /// Brotherhood of type 'Suffixe' 
        /// </summary>
        Suffixe = 2,

        /// <summary>
        /// The value 3 equals Prefixe | Suffixe (1 | 2), so it matches either bit when values are
        /// combined as flags.
        /// </summary>
        PrefixeAndSuffixe = 3
    }
}
