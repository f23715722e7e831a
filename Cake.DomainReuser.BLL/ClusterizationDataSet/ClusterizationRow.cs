/*
 * Typed row for ClusterizationDataTable: each getter reads its cell through the owning table's
 * DataColumn objects. The getters cast directly, so Id, Name or Expression throw
 * InvalidCastException on a DBNull cell; call the matching Is...Null method first.
 */
using System.Data;
using Cake.Engine;

namespace Cake.DomainReuser.BLL.ClusterizationDataSet
{
    /// <summary>
    /// A row of <see cref="ClusterizationDataTable"/>.
    /// </summary>
    public class ClusterizationRow : DataRow
    {
        /// <summary>
        /// The column that holds the row's cluster.
        /// </summary>
        public const string CakeElementColumnName = "Cluster";

        private readonly ClusterizationDataTable table;

        internal ClusterizationRow(DataRowBuilder builder)
            : base(builder)
        {
            // The table is cast once and cached here. The cast throws if the builder belongs to
            // any table that is not a ClusterizationDataTable, so only that table can create these
            // rows.
            table = (ClusterizationDataTable)Table;
        }

        public Cluster Cluster
        {
            get { return (Cluster)this[table.ClusterColumn]; }
        }

        public int Id
        {
            get { return (int)this[table.IdColumn]; }
        }

        public string Name
        {
            get { return (string)this[table.NameColumn]; }
        }

        public string Expression
        {
            get { return (string)this[table.ExpressionColumn]; }
        }

        public bool IsIdNull()
        {
            return IsNull(table.IdColumn);
        }

        public bool IsNameNull()
        {
            return IsNull(table.NameColumn);
        }

        public bool IsExpressionNull()
        {
            return IsNull(table.ExpressionColumn);
        }
    }
}
