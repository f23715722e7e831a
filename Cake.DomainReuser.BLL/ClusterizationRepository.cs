using System;
using System.Linq;
using Cake.DomainReuser.BLL.ClusterizationDataSet;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's clusters as the clusterization screen edits them.
    /// </summary>
    public class ClusterizationRepository
    {
        public ClusterizationRepository(CAKEEngine engine)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; private set; }

        public ClusterizationDataTable GetClustersForDataGridView()
        {
            return GetClustersForDataGridView(null, null);
        }

        /// <summary>
        /// The clusters whose name and expression contain the given texts (ignoring case; blank: any).
        /// </summary>
        public ClusterizationDataTable GetClustersForDataGridView(string name, string expression)
        {
            ClusterizationDataTable table = new ClusterizationDataTable();
            foreach (Cluster cluster in Engine.ClusterizationClusters.Values.Where(cluster => Contains(cluster.Name, name) && Contains(cluster.Expression, expression)))
            {
                table.AddClusterizationRow(cluster);
            }
            return table;
        }

        /// <summary>
        /// A copy of the cluster under a free name ("name (2)", ...), with its expression. The expression is kept
        /// as text, so no value of it is ever unavailable (containedUnavailableValues is false).
        /// </summary>
        public bool DuplicateCluster(Cluster cluster, out Cluster clone, out bool containedUnavailableValues)
        {
            string name = cluster.Name;
            for (int i = 2; Engine.ClusterizationClusters.Values.Any(other => string.Equals(other.Name, name, StringComparison.CurrentCultureIgnoreCase)); i++)
            {
                name = string.Format("{0} ({1})", cluster.Name, i);
            }
            clone = Engine.AddCluster(name, cluster.Expression);
            containedUnavailableValues = false;
            return true;
        }

        /// <summary>
        /// False when another cluster has the name (ignoring case and surrounding blanks).
        /// </summary>
        public bool ValidateCluster(Cluster cluster, string name)
        {
            return !Engine.ClusterizationClusters.Values.Any(other => other != cluster && other.State != CAKEElementState.Deleted
                && string.Equals(other.Name?.Trim(), name?.Trim(), StringComparison.CurrentCultureIgnoreCase));
        }

        public Cluster InsertCluster(string name, string expression)
        {
            return Engine.AddCluster(name.Trim(), expression);
        }

        public bool UpdateCluster(Cluster cluster, string name, string expression)
        {
            cluster.Name = name.Trim();
            cluster.Expression = expression;
            if (cluster.State != CAKEElementState.NEW)
            {
                cluster.State = CAKEElementState.Modified;
            }
            return true;
        }

        public bool DeleteCluster(Cluster cluster)
        {
            if (cluster == null)
            {
                return false;
            }
            cluster.State = CAKEElementState.Deleted;
            return Engine.ClusterizationClusters.Remove(cluster.InternalCode);
        }

        private static bool Contains(string value, string part)
        {
            return string.IsNullOrWhiteSpace(part) || (value ?? string.Empty).IndexOf(part.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}
