/*
 * Keeps the clusterization screen's clusters by code and makes new ones with the engine's next
 * code.
 */
namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<Cluster> clusterizationClusters;

        /// <summary>
        /// The clusters of the clusterization screen by code.
        /// </summary>
        public CakeIntegerDictionary<Cluster> ClusterizationClusters
        {
            get { return clusterizationClusters ?? (clusterizationClusters = new CakeIntegerDictionary<Cluster>()); }
        }

        public Cluster AddCluster(string Name, string Expression)
        {
            // The cluster is stored under the code just issued, so it can be found by that code
            // later.
            Cluster cluster = new Cluster(this, NextCode(), Name, Expression);
            ClusterizationClusters.Add(cluster.InternalCode, cluster);
            return cluster;
        }
    }
}
