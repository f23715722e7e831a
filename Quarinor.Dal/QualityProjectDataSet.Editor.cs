/*
 * Extends the quality-project typed DataSet with the columns and accessors the editor needs on
 * three tables: projects, their connections and the modules of each connection. Each table's
 * AddEditorColumns appends extra columns, and the row partials read them by column name, mapping
 * DBNull to null or to an empty string. Connections and modules are linked through the
 * DataRelation named by ModulesRelation. Both GetQualityProjectModuleRows and a module's
 * QualityProjectConnectionRow look it up in the row's owning DataSet.
 */
using System;
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// What the quality-project editor and the saved-connections grid read of a quality project: its description and
    /// last usage, each connection's name, description, Active Directory flag and connection string (the stored
    /// RmsConnectionSource), the state of its last test and its knowledge-source configuration (not stored with
    /// the connection), and each module's block name.
    /// </summary>
    public partial class QualityProjectDataSet
    {
        /// <summary>
        /// Lookups by this name return null when the DataSet holds no relation so named.
        /// </summary>
        private const string ModulesRelation = "QualityProjectConnection_QualityProjectModule";

        public partial class QualityProjectDataTable
        {
            private void AddEditorColumns()
            {
                Columns.Add(new DataColumn("Description", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("LastUsageDate", typeof(DateTime)) { AllowDBNull = true });
            }
        }

        public partial class QualityProjectRow
        {
            public DateTime CreationDate { get => (DateTime)this["CreationDate"]; set => this["CreationDate"] = value; }

            /// <summary>
            /// Two views of one column: Description gives string.Empty for DBNull and
            /// NullableDescription gives null; only NullableDescription's setter turns null back
            /// into DBNull.
            /// </summary>
            public string Description { get => IsNull("Description") ? string.Empty : (string)this["Description"]; set => this["Description"] = value; }

            public string NullableDescription { get => IsNull("Description") ? null : (string)this["Description"]; set => this["Description"] = (object)value ?? DBNull.Value; }

            /// <summary>
            /// Null when the project has no recorded last usage.
            /// </summary>
            public DateTime? NullableLastUsageDate => IsNull("LastUsageDate") ? (DateTime?)null : (DateTime)this["LastUsageDate"];
        }

        public partial class QualityProjectConnectionDataTable
        {
            private void AddEditorColumns()
            {
                Columns.Add(new DataColumn("ConnectionName", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("ConnectionDescription", typeof(string)) { AllowDBNull = true });
                // UseAD and ConnectionStatus refuse DBNull but default to false and 0, so a new
                // connection row passes the null check without setting them.
                Columns.Add(new DataColumn("UseAD", typeof(bool)) { AllowDBNull = false, DefaultValue = false });
                Columns.Add(new DataColumn("ConnectionStatus", typeof(int)) { AllowDBNull = false, DefaultValue = 0 });
                Columns.Add(new DataColumn("Config_TransformationSchema", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("Config_AdvancedParsing", typeof(string)) { AllowDBNull = true });
            }
        }

        public partial class QualityProjectConnectionRow
        {
            /// <summary>
            /// The setter stores DBNull for null so the project link can be cleared.
            /// </summary>
            public int? QualityProjectId { get => IsNull("QualityProjectId") ? (int?)null : (int)this["QualityProjectId"]; set => this["QualityProjectId"] = (object)value ?? DBNull.Value; }

            public int? NullableUIOrder => UIOrder;

            public int? NullableProjectId => IsProjectIdNull() ? (int?)null : (int)this["ProjectId"];

            /// <summary>
            /// Reads as string.Empty for DBNull, so display code never receives null;
            /// NullableConnectionDescription keeps the distinction for the description.
            /// </summary>
            public string ConnectionName { get => IsNull("ConnectionName") ? string.Empty : (string)this["ConnectionName"]; set => this["ConnectionName"] = value; }

            public string ConnectionDescription { get => IsNull("ConnectionDescription") ? string.Empty : (string)this["ConnectionDescription"]; set => this["ConnectionDescription"] = value; }

            public string NullableConnectionDescription => IsNull("ConnectionDescription") ? null : (string)this["ConnectionDescription"];

            public string Server { get => IsNull("Server") ? null : (string)this["Server"]; set => this["Server"] = (object)value ?? DBNull.Value; }

            /// <summary>
            /// Reads and writes the RmsConnectionSource column; assigning null stores DBNull.
            /// </summary>
            public string ConnectionString { get => IsNull("RmsConnectionSource") ? null : (string)this["RmsConnectionSource"]; set => this["RmsConnectionSource"] = (object)value ?? DBNull.Value; }

            public bool UseAD { get => (bool)this["UseAD"]; set => this["UseAD"] = value; }

            public int ConnectionStatus { get => (int)this["ConnectionStatus"]; set => this["ConnectionStatus"] = value; }

            public string NullableConfig_TransformationSchema => IsNull("Config_TransformationSchema") ? null : (string)this["Config_TransformationSchema"];

            public string NullableConfig_AdvancedParsing => IsNull("Config_AdvancedParsing") ? null : (string)this["Config_AdvancedParsing"];

            public void SetProjectIdNull()
            {
                this["ProjectId"] = DBNull.Value;
            }

            /// <summary>
            /// The modules chosen in this connection, held in the same DataSet.
            /// </summary>
            public QualityProjectModuleRow[] GetQualityProjectModuleRows()
            {
                // Table.DataSet is null for a table outside any DataSet, and the name lookup
                // returns null for an absent relation; in both cases the method returns an empty
                // array instead of throwing.
                DataRelation relation = Table.DataSet?.Relations[ModulesRelation];
                return relation == null ? new QualityProjectModuleRow[0] : (QualityProjectModuleRow[])GetChildRows(relation);
            }

            /// <summary>
            /// Tells the views bound to the row that its chosen modules changed.
            /// </summary>
            public void NotifyConfiguedBlocksChanged()
            {
                // No column is written; the BeginEdit and EndEdit pair is the whole signal, so
                // both calls stay together and in this order.
                BeginEdit();
                EndEdit();
            }
        }

        public partial class QualityProjectModuleDataTable
        {
            private void AddEditorColumns()
            {
                Columns.Add(new DataColumn("BlockName", typeof(string)) { AllowDBNull = true });
            }

            public DataColumn ConnectionIdColumn => Columns["ConnectionId"];

            public QualityProjectModuleRow AddQualityProjectModuleRow(int ModuleUniqueId, QualityProjectConnectionRow QualityProjectConnectionRow, string BlockName, string BlockInternalCode, bool IsActive)
            {
                QualityProjectModuleRow row = (QualityProjectModuleRow)NewRow();
                // ConnectionId takes the connection row's Id, so the connection must have its Id
                // before modules are added to it.
                row["ConnectionId"] = QualityProjectConnectionRow.Id;
                // A null BlockName becomes DBNull, which the BlockName getter reads back as null.
                row["BlockName"] = (object)BlockName ?? DBNull.Value;
                row["BlockInternalCode"] = BlockInternalCode;
                row["IsEnabled"] = IsActive;
                // Example: connection Id 7, BlockName null and IsActive true give a row with
                // ConnectionId 7, BlockName DBNull and IsEnabled true; the row is added to this
                // table and returned.
                Rows.Add(row);
                return row;
            }
        }

        public partial class QualityProjectModuleRow
        {
            public int Id { get => (int)this["Id"]; set => this["Id"] = value; }

            public int ConnectionId { get => (int)this["ConnectionId"]; set => this["ConnectionId"] = value; }

            public int BlockId { get => (int)this["BlockId"]; set => this["BlockId"] = value; }

            public void SetBlockIdNull()
            {
                this["BlockId"] = DBNull.Value;
            }

            public string BlockName => IsNull("BlockName") ? null : (string)this["BlockName"];

            /// <summary>
            /// Setting null clears BlockId to DBNull, the same as SetBlockIdNull.
            /// </summary>
            public int? NullableBlockId { get => IsBlockIdNull() ? (int?)null : (int)this["BlockId"]; set => this["BlockId"] = (object)value ?? DBNull.Value; }

            /// <summary>
            /// Finds the owning connection through the same named relation that
            /// GetQualityProjectModuleRows uses.
            /// </summary>
            public QualityProjectConnectionRow QualityProjectConnectionRow => (QualityProjectConnectionRow)GetParentRow(Table.DataSet?.Relations[ModulesRelation]);
        }
    }
}
