namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// A slot that matched the last token of the phrase: the span of its pattern, the path of
    /// slots that led to it, and whether the pattern was fulfilled there.
    /// </summary>
    public class ValidLastNodeInfo
    {
        public SLOTNode ValidSLOTNode { get; set; }

        public int StartIndex { get; set; }

        public int EndIndex { get; set; }

        public string ValidPath { get; set; }

        public bool ThePatternIsFulfilled { get; set; }

        public bool IncompleteSubPatternInLastValidPosition { get; set; }
    }
}
