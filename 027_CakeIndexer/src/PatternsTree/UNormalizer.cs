namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// The user normalizations of tokens.
    /// </summary>
    public class UNormalizer
    {
        /// <summary>
        /// The user normalization applied to a token: the text it replaced.
        /// </summary>
        public class UNormalizerInfo
        {
            public string OriginalText { get; set; }
        }
    }
}
