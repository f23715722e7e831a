using System.Collections.Generic;
using Cake.Indexer.PatternsTree;

namespace Cake.Indexer.HPIA
{
    /// <summary>
    /// A pattern still alive while HPIA walks the words, with the slots its last word reached.
    /// </summary>
    public class TestStruct
    {
        public TestStruct(int PatternId, Dictionary<SLOTNode, HashSet<SLOTNode>> LastSlotNodes)
        {
            this.PatternId = PatternId;
            this.LastSlotNodes = LastSlotNodes;
        }

        public int PatternId { get; set; }

        public Dictionary<SLOTNode, HashSet<SLOTNode>> LastSlotNodes { get; set; }
    }
}
