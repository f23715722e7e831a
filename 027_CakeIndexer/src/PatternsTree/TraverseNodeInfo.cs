namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// A slot that may come next after the last valid slot (offered while authoring).
    /// </summary>
    public class TraverseNodeInfo
    {
        public TraverseNodeInfo(SLOTNode Node)
        {
            this.Node = Node;
        }

        public SLOTNode Node { get; private set; }

        public void Dispose()
        {
            Node = null;
        }
    }
}
