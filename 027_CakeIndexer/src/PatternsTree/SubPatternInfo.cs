namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// An entry of the sub-patterns stack: a pattern being matched, the slot that launched it
    /// (null for the outermost pattern), and the span it covered once matched.
    /// </summary>
    public class SubPatternInfo
    {
        public SubPatternInfo(PatternNode PatternNode, SLOTNode SLOTNodeThatLaunchesSubPattern)
        {
            this.PatternNode = PatternNode;
            this.SLOTNodeThatLaunchesSubPattern = SLOTNodeThatLaunchesSubPattern;
            this.StartIndex = -1;
            this.EndIndex = -1;
        }

        public PatternNode PatternNode { get; private set; }

        public SLOTNode SLOTNodeThatLaunchesSubPattern { get; private set; }

        public int StartIndex { get; set; }

        public int EndIndex { get; set; }

        public bool Matched
        {
            get { return StartIndex >= 0 && EndIndex >= StartIndex; }
        }
    }
}
