using System.Collections.Generic;
using Cake.Indexer.PatternsTree;

namespace Cake.Indexer.HPIA
{
    /// <summary>
    /// How one pattern passes through a TermTagNode: whether the node may be skipped (optional) or
    /// may end the pattern (leaf), the parent nodes it comes from, and the slots it stands for
    /// (each with the sub-pattern slots that reach it).
    /// </summary>
    public class PatternPathsStruct
    {
        public PatternPathsStruct(bool IsOptional, bool IsLeafNode, HashSet<TermTagNode> Paths)
        {
            this.IsOptional = IsOptional;
            this.IsLeafNode = IsLeafNode;
            this.Paths = Paths ?? new HashSet<TermTagNode>();
            this.SlotNodes = new Dictionary<SLOTNode, HashSet<SLOTNode>>();
        }

        public bool IsOptional { get; set; }

        public bool IsLeafNode { get; set; }

        public HashSet<TermTagNode> Paths { get; private set; }

        public Dictionary<SLOTNode, HashSet<SLOTNode>> SlotNodes { get; private set; }
    }
}
