using System.Linq;

namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// A snapshot of the matching state of a PatternsTree (its three stacks, the last valid slot
    /// and the last valid position), so that a failed attempt can be undone.
    /// </summary>
    public class TreeStateInfo
    {
        private PatternsTree tree;
        private readonly int subPatternCount;
        private readonly int lastValidSLOTCount;
        private readonly int validSLOTCount;
        private readonly int lastValidPositionInPhrase;
        private SubPatternInfo[] subPatterns;
        private SLOTNode[] lastValidSLOTs;
        private SLOTNodeAndInputInfo[] validSLOTs;
        private readonly SLOTNode lastValidSLOT;

        public TreeStateInfo(PatternsTree tree, int subPatternCount, int lastValidSLOTCount, int validSLOTCount, int lastValidPositionInPhrase)
        {
            this.tree = tree;
            this.subPatternCount = subPatternCount;
            this.lastValidSLOTCount = lastValidSLOTCount;
            this.validSLOTCount = validSLOTCount;
            this.lastValidPositionInPhrase = lastValidPositionInPhrase;
            this.lastValidSLOT = tree.LastValidSLOT;
            // Stack.ToArray lists the top first; kept as is and pushed back in reverse.
            this.subPatterns = tree.SubPatternsStack.ToArray();
            this.lastValidSLOTs = tree.LastValidSLOTStack.ToArray();
            this.validSLOTs = tree.ValidSLOTsStack.ToArray();
        }

        /// <summary>
        /// Pops what was pushed since the snapshot, and puts back the last valid slot and position.
        /// </summary>
        public void RevertTreeStateSimpleMode()
        {
            lock (tree.SubPatternInfoLock)
            {
                while (tree.SubPatternsStack.Count > subPatternCount)
                {
                    tree.SubPatternsStack.Pop();
                }
            }
            lock (tree.LastValidSLOTStackLock)
            {
                while (tree.LastValidSLOTStack.Count > lastValidSLOTCount)
                {
                    tree.LastValidSLOTStack.Pop();
                }
            }
            lock (tree.ValidSLOTsStackLock)
            {
                while (tree.ValidSLOTsStack.Count > validSLOTCount)
                {
                    tree.ValidSLOTsStack.Pop();
                }
            }
            tree.LastValidSLOT = lastValidSLOT;
            tree.LastValidPositionInPhrase = lastValidPositionInPhrase;
        }

        /// <summary>
        /// Puts the stacks back exactly as they were at the snapshot, including entries popped since.
        /// </summary>
        public void RevertTreeStateFullMode()
        {
            lock (tree.SubPatternInfoLock)
            {
                tree.SubPatternsStack.Clear();
                foreach (SubPatternInfo item in subPatterns.Reverse())
                {
                    tree.SubPatternsStack.Push(item);
                }
            }
            lock (tree.LastValidSLOTStackLock)
            {
                tree.LastValidSLOTStack.Clear();
                foreach (SLOTNode item in lastValidSLOTs.Reverse())
                {
                    tree.LastValidSLOTStack.Push(item);
                }
            }
            lock (tree.ValidSLOTsStackLock)
            {
                tree.ValidSLOTsStack.Clear();
                foreach (SLOTNodeAndInputInfo item in validSLOTs.Reverse())
                {
                    tree.ValidSLOTsStack.Push(item);
                }
            }
            tree.LastValidSLOT = lastValidSLOT;
            tree.LastValidPositionInPhrase = lastValidPositionInPhrase;
        }

        public void Dispose()
        {
            subPatterns = null;
            lastValidSLOTs = null;
            validSLOTs = null;
            tree = null;
        }
    }
}
