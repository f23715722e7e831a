/*
 * A typed DataTable named RmsConnections with five columns: name, description, server, connection
 * string and KeId. Its row factory overrides make every row it creates an RmsConnectionsRow, so
 * the cast in NewRmsConnectionsRow holds.
 */
using System;
using System.Data;

namespace Cake.Engine.RmsConnections
{
    /// <summary>
    /// The repository's connections to outside sources (requirement tools, knowledge interfaces).
    /// </summary>
    public partial class RmsConnectionsDataTable : DataTable
    {
        public RmsConnectionsDataTable()
            : base("RmsConnections")
        {
            Columns.Add("ConnectionName", typeof(string));
            Columns.Add("ConnectionDescription", typeof(string));
            Columns.Add("ConnectionServer", typeof(string));
            Columns.Add("ConnectionString", typeof(string));
            Columns.Add("KeId", typeof(int));
        }

        /// <summary>
        /// The new row is detached and gets the table's columns. It joins Rows only when
        /// AddRmsConnectionsRow is called with it.
        /// </summary>
        public RmsConnectionsRow NewRmsConnectionsRow()
        {
            return (RmsConnectionsRow)NewRow();
        }

        public void AddRmsConnectionsRow(RmsConnectionsRow row)
        {
            Rows.Add(row);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new RmsConnectionsRow(builder);
        }

        protected override Type GetRowType()
        {
            return typeof(RmsConnectionsRow);
        }
    }
}
