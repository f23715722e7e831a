using Cake.Engine;

namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// An entry of the valid slots stack: a slot that matched, the token that fulfilled it, and
    /// the phrase position the entry correlates with. SideUsedInRSHP marks the relationship side
    /// that has already taken the entry.
    /// </summary>
    public class SLOTNodeAndInputInfo
    {
        public SLOTNodeAndInputInfo(SLOTNode SLOTNode, InputInfo FulfilledInputInfo, int InputTextPosition)
        {
            this.SLOTNode = SLOTNode;
            this.FulfilledInputInfo = FulfilledInputInfo;
            this.CorrelationIndex = InputTextPosition;
        }

        public SLOTNode SLOTNode { get; private set; }

        public InputInfo FulfilledInputInfo { get; private set; }

        public int CorrelationIndex { get; private set; }

        public Pattern_SLOT_RSHP_Info SideUsedInRSHP { get; set; }

        public override string ToString()
        {
            return string.Format("{0} <- {1} ({2})", SLOTNode, FulfilledInputInfo, CorrelationIndex);
        }
    }
}
