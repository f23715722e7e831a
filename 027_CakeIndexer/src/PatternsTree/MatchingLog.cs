using System.Collections.Generic;

namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// Why a phrase matched a pattern or not: every restriction checked (in order), and the first
    /// slots checked with their result.
    /// </summary>
    public class MatchingLog
    {
        public MatchingLog()
        {
            Restrictions = new List<MatchingLogItem>();
            Matchings = new Dictionary<SLOTNode, MatchingLogItem>();
        }

        public List<MatchingLogItem> Restrictions { get; private set; }

        public Dictionary<SLOTNode, MatchingLogItem> Matchings { get; private set; }

        public void AppendRestriction(bool Success, int Level, string InputText, string ExpectedText, string FoundText)
        {
            Restrictions.Add(new MatchingLogItem(Success, Level, InputText, ExpectedText, FoundText));
        }

        public void AppendDebug(SLOTNode Node, MatchingLogItem Item)
        {
            Matchings[Node] = Item;
        }
    }
}
