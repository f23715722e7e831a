using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// Takes the term out of the cluster (it stays in its other clusters); the cluster stops being its
        /// selected one.
        /// </summary>
        public void Delete_Cluster_From_List(SemanticItem Cluster)
        {
            if (Clusters != null && Clusters.Remove(Cluster))
            {
                if (Clusters.Count == 0)
                {
                    Clusters = null;
                }
                if (State != CAKEElementState.NEW)
                {
                    State = CAKEElementState.Modified;
                }
            }
            if (SelectedCluster == Cluster)
            {
                SelectedCluster = null;
            }
        }
    }
}
