/*
 * Defines a one-table typed DataSet of repository connections: the table creates its ten columns
 * in its constructor and, through GetRowType and NewRowFromBuilder, makes NewRow return the typed
 * row, whose properties read and write those columns by name. DbType is stored as an int and cast
 * to and from the connection factory's enum.
 */
using System.Data;
using Cake.ConnectionFactory.Enums;

namespace Quarinor.Licensing.Server
{
    /// <summary>
    /// Typed DataSet of the repository connections the SES (Quarinor) server hands out, one row per connection.
    /// </summary>
    public partial class RqsConnectionsDataSet : DataSet
    {
        public RqsConnectionsDataSet()
        {
            DataSetName = "RqsConnectionsDataSet";
            Tables.Add(new RqsConnectionsDataTable());
        }

        /// <summary>
        /// Found by the name set in the table's constructor; the cast holds because the DataSet's
        /// constructor added that typed table.
        /// </summary>
        public RqsConnectionsDataTable RqsConnections => (RqsConnectionsDataTable)Tables["RqsConnections"];

        public partial class RqsConnectionsDataTable : DataTable
        {
            public RqsConnectionsDataTable()
            {
                TableName = "RqsConnections";
                Columns.Add("Id", typeof(int));
                Columns.Add("DbType", typeof(int));
                Columns.Add("DbServer", typeof(string));
                Columns.Add("DbName", typeof(string));
                Columns.Add("DbUser", typeof(string));
                Columns.Add("DbPassword", typeof(string));
                Columns.Add("UseWindowsAuthentication", typeof(bool));
                Columns.Add("SecurityInformation", typeof(string));
                Columns.Add("IndexerConfigurationId", typeof(int));
                Columns.Add("RetrievalConfigurationId", typeof(int));
            }

            protected override System.Type GetRowType()
            {
                return typeof(RqsConnectionsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // This override is what lets callers cast NewRow's result to RqsConnectionsRow.
                return new RqsConnectionsRow(builder);
            }
        }

        public partial class RqsConnectionsRow : DataRow
        {
            internal RqsConnectionsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// A new row holds DBNull in every column until set, and these getters cast directly,
            /// so reading an unset value throws InvalidCastException.
            /// </summary>
            public int Id { get => (int)this["Id"]; set => this["Id"] = value; }

            public CAKEDBConnectionType DbType { get => (CAKEDBConnectionType)(int)this["DbType"]; set => this["DbType"] = (int)value; }

            public string DbServer { get => (string)this["DbServer"]; set => this["DbServer"] = value; }

            public string DbName { get => (string)this["DbName"]; set => this["DbName"] = value; }

            public string DbUser { get => (string)this["DbUser"]; set => this["DbUser"] = value; }

            public string DbPassword { get => (string)this["DbPassword"]; set => this["DbPassword"] = value; }

            public bool UseWindowsAuthentication { get => (bool)this["UseWindowsAuthentication"]; set => this["UseWindowsAuthentication"] = value; }

            /// <summary>
            /// Unlike the others this getter uses as, so an unset or DBNull value reads as null
            /// instead of throwing.
            /// </summary>
            public string SecurityInformation { get => this["SecurityInformation"] as string; set => this["SecurityInformation"] = value; }

            public int IndexerConfigurationId { get => (int)this["IndexerConfigurationId"]; set => this["IndexerConfigurationId"] = value; }

            public int RetrievalConfigurationId { get => (int)this["RetrievalConfigurationId"]; set => this["RetrievalConfigurationId"] = value; }
        }
    }
}
