using System;
using System.Data;

namespace Cake.Engine.RmsConnections
{
    public partial class RmsConnectionsDataTable
    {
        /// <summary>
        /// Adds the columns of a saved connection (its number, tool, project and dates) that the
        /// knowledge interfaces' table lacks; a table that has them is left as it is.
        /// </summary>
        public RmsConnectionsDataTable EnsureSavedConnectionColumns()
        {
            if (!Columns.Contains("Id"))
            {
                Columns.Add("Id", typeof(int));
                Columns.Add("ConnectionTypeAsInteger", typeof(int));
                Columns.Add("ConnectionProjectName", typeof(string));
                Columns.Add("ConnectionProjectInternalCode", typeof(string));
                Columns.Add("CreationDate", typeof(DateTime));
                Columns.Add("LastUsageDate", typeof(DateTime));
            }
            return this;
        }

        /// <summary>
        /// Adds a saved connection as the connections grid lists it.
        /// </summary>
        public RmsConnectionsRow AddRmsConnectionsRow(string connectionName, string connectionDescription, int connectionTypeAsInteger, string connectionServer, string connectionString,
            string connectionProjectInternalCode, DateTime? lastUsageDate, string connectionProjectName, int id)
        {
            EnsureSavedConnectionColumns();
            RmsConnectionsRow row = NewRmsConnectionsRow();
            row.Id = id;
            row.ConnectionName = connectionName;
            row.ConnectionDescription = connectionDescription;
            row["ConnectionTypeAsInteger"] = connectionTypeAsInteger;
            row.ConnectionServer = connectionServer;
            row.ConnectionString = connectionString;
            row.ConnectionProjectInternalCode = connectionProjectInternalCode;
            row.ConnectionProjectName = connectionProjectName;
            row["LastUsageDate"] = lastUsageDate.HasValue ? (object)lastUsageDate.Value : DBNull.Value;
            AddRmsConnectionsRow(row);
            return row;
        }
    }
}
