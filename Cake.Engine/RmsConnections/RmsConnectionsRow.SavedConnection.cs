/*
 * Gives RmsConnectionsRow typed access to the columns of a saved connection (Id, connection type,
 * project name and code, last usage date) and turns a row into RMSConnectionParameters. The
 * RmsConnectionsDataTable constructor adds none of these columns, so these accessors work only on
 * rows of a table that has them. GetRMSConnectionParameters checks for the Id column first and
 * leaves the saved-connection fields empty when it is absent.
 */
using System;

namespace Cake.Engine.RmsConnections
{
    public partial class RmsConnectionsRow
    {
        public int Id
        {
            // The int cast throws when Id holds DBNull, so test IsNull("Id") first, as
            // GetRMSConnectionParameters does.
            get { return (int)this["Id"]; }
            set { this["Id"] = value; }
        }

        public bool IsConnectionTypeAsIntegerNull()
        {
            return IsNull("ConnectionTypeAsInteger");
        }

        public RequirementManagementSystem ConnectionType
        {
            // A null column reads as RequirementManagementSystem.None. Otherwise the stored
            // integer is cast to the enum. The setter stores the enum's integer value, so the two
            // map back and forth.
            get { return IsConnectionTypeAsIntegerNull() ? RequirementManagementSystem.None : (RequirementManagementSystem)(int)this["ConnectionTypeAsInteger"]; }
            set { this["ConnectionTypeAsInteger"] = (int)value; }
        }

        public string ConnectionProjectName
        {
            // The as cast turns DBNull into null instead of throwing.
            get { return this["ConnectionProjectName"] as string; }
            set { this["ConnectionProjectName"] = value; }
        }

        public string ConnectionProjectInternalCode
        {
            get { return this["ConnectionProjectInternalCode"] as string; }
            set { this["ConnectionProjectInternalCode"] = value; }
        }

        public DateTime? NullableLastUsageDate
        {
            // DBNull and a null DateTime? map to each other in both directions, so setting null
            // stores DBNull.
            get { return IsNull("LastUsageDate") ? (DateTime?)null : (DateTime)this["LastUsageDate"]; }
            set { this["LastUsageDate"] = value.HasValue ? (object)value.Value : DBNull.Value; }
        }

        /// <summary>
        /// The connection as the connection windows hand it on (a knowledge interface's row, which
        /// has no saved-connection columns, gives its name, server and connection string only).
        /// </summary>
        public RMSConnectionParameters GetRMSConnectionParameters()
        {
            // Only the Id column is tested. A table that has it is taken to also have
            // ConnectionTypeAsInteger and the project columns; reading a column the table lacks
            // throws.
            bool saved = Table.Columns.Contains("Id");
            return new RMSConnectionParameters
            {
                ConnectionId = saved && !IsNull("Id") ? Id : (int?)null,
                DbType = saved ? ConnectionType : RequirementManagementSystem.None,
                RMSConnectionName = ConnectionName,
                RMSConnectionDescription = ConnectionDescription,
                ServerName = ConnectionServer,
                RMSConnectionString = ConnectionString,
                ProjectName = saved ? ConnectionProjectName : null,
                ProjectInternalCode = saved ? ConnectionProjectInternalCode : null
            };
        }
    }
}
