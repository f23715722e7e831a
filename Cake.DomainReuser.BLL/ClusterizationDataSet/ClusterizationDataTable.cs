/*
 * Holds clusters in a typed DataTable: the constructor adds the cluster object, id, name and
 * expression columns in that order, and AddClusterizationRow fills a new row by position in the
 * same order, so changing the column order would put values in the wrong columns. The GetRowType
 * and NewRowFromBuilder overrides make NewRow hand back ClusterizationRow objects, which is what
 * lets the cast in AddClusterizationRow succeed. Enumerating the table walks its Rows.
 */
using System;
using System.Collections;
using System.Data;
using Cake.Engine;

namespace Cake.DomainReuser.BLL.ClusterizationDataSet
{
    /// <summary>
    /// The clusters as the clusterization screen lists them; each row keeps its cluster.
    /// </summary>
    public class ClusterizationDataTable : DataTable, IEnumerable
    {
        public ClusterizationDataTable()
            : base("Clusterization")
        {
            // The column name comes from ClusterizationRow's constant, so callers can find the
            // cluster column by that name.
            ClusterColumn = Columns.Add(ClusterizationRow.CakeElementColumnName, typeof(Cluster));
            IdColumn = Columns.Add("Id", typeof(int));
            NameColumn = Columns.Add("Name", typeof(string));
            ExpressionColumn = Columns.Add("Expression", typeof(string));
        }

        public DataColumn ClusterColumn { get; private set; }

        public DataColumn IdColumn { get; private set; }

        public DataColumn NameColumn { get; private set; }

        public DataColumn ExpressionColumn { get; private set; }

        public ClusterizationRow AddClusterizationRow(Cluster cluster)
        {
            ClusterizationRow row = (ClusterizationRow)NewRow();
            // The cluster must not be null, because its InternalCode is read for the Id cell. A
            // null name or expression is stored as DBNull, so the row's Is...Null checks report
            // it.
            row.ItemArray = new object[] { cluster, cluster.InternalCode, (object)cluster.Name ?? DBNull.Value, (object)cluster.Expression ?? DBNull.Value };
            Rows.Add(row);
            return row;
        }

        public IEnumerator GetEnumerator()
        {
            return Rows.GetEnumerator();
        }

        protected override Type GetRowType()
        {
            return typeof(ClusterizationRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new ClusterizationRow(builder);
        }
    }
}
