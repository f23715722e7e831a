using System.Collections.Generic;
using Cake.Engine;

namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// A slot of a pattern in the tree: the slot, the pattern node it belongs to, and the slots
    /// that may follow it (NextNodes; empty when the slot can end the pattern). While matching,
    /// FulfilledInputInfo holds the token that matched the slot.
    /// </summary>
    public class SLOTNode
    {
        public SLOTNode(Pattern_SLOT Pattern_SLOT, PatternNode Pattern_Tree)
        {
            this.Pattern_SLOT = Pattern_SLOT;
            this.Pattern_Tree = Pattern_Tree;
            this.NextNodes = new HashSet<SLOTNode>();
        }

        public Pattern_SLOT Pattern_SLOT { get; private set; }

        public PatternNode Pattern_Tree { get; private set; }

        public HashSet<SLOTNode> NextNodes { get; private set; }

        public InputInfo FulfilledInputInfo { get; set; }

        /// <summary>
        /// The checks made on the slots after this one while matching with a log; null until the
        /// first one.
        /// </summary>
        public Dictionary<SLOTNode, MatchingLogItem> NextLogMatchings { get; private set; }

        public void AppendDebug(SLOTNode Next, MatchingLogItem Item)
        {
            if (Next == null || Item == null)
            {
                return;
            }
            if (NextLogMatchings == null)
            {
                NextLogMatchings = new Dictionary<SLOTNode, MatchingLogItem>();
            }
            NextLogMatchings[Next] = Item;
        }

        /// <summary>
        /// Adds a following slot that is not itself a sub-pattern slot.
        /// </summary>
        public void AddNextNodeWithoutPatternRestrictions(SLOTNode Node)
        {
            if (Node != null && Node.Pattern_SLOT.PatternRestriction == null)
            {
                NextNodes.Add(Node);
            }
        }

        public override string ToString()
        {
            return Pattern_SLOT != null ? Pattern_SLOT.ToString() : base.ToString();
        }
    }
}
