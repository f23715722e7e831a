/*
 * Describes quality projects in memory as three linked tables: projects, their connections to
 * requirements-tool projects, and the modules chosen in each connection. The constructor adds the
 * tables first and then the two relations between them, so parent and child rows are linked by Id.
 * The Add…Row helpers fill a new row column by column and turn a null argument into DBNull. The
 * typed rows read their columns by name, and the Is…Null checks guard the columns that may hold
 * DBNull. GetQualityProjectConnectionRows walks the project-to-connection relation to return a
 * project's connections.
 */
using System;
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Typed DataSet of the quality projects: a quality project, its connections to projects of the
    /// requirements tools (QualityProjectConnection) and the modules chosen in each connection (QualityProjectModule).
    /// </summary>
    public partial class QualityProjectDataSet : DataSet
    {
        /// <summary>
        /// The constructor and GetQualityProjectConnectionRows both use this name, so the relation
        /// added there is the one found here.
        /// </summary>
        private const string ConnectionsRelation = "QualityProject_QualityProjectConnection";

        /// <summary>
        /// The state of a quality project's connection, as its ConnectionStatus column holds it.
        /// </summary>
        public enum ProjectConnectionStatus
        {
            NotTested,
            Success,
            Error,
            InternalError
        }

        public QualityProjectDataSet()
        {
            DataSetName = "QualityProjectDataSet";
            // The tables are added before the relations because the relation columns are reached
            // through the table properties, and those look the tables up by name in Tables.
            Tables.Add(new QualityProjectDataTable());
            Tables.Add(new QualityProjectConnectionDataTable());
            Tables.Add(new QualityProjectModuleDataTable());
            // Adding a relation this way also adds a unique constraint on the parent Id and a
            // foreign key on the child column. While constraints are enforced, a connection whose
            // QualityProjectId matches no project is rejected. A null QualityProjectId passes the
            // foreign key.
            Relations.Add(ConnectionsRelation, QualityProject.IdColumn, QualityProjectConnection.QualityProjectIdColumn);
            // ConnectionId does not allow DBNull, so every module row must point at an existing
            // connection row before it can be added.
            Relations.Add(ModulesRelation, QualityProjectConnection.IdColumn, QualityProjectModule.ConnectionIdColumn);
        }

        /// <summary>
        /// Each of these three properties looks its table up by name on every call and casts it to
        /// the typed table.
        /// </summary>
        public QualityProjectDataTable QualityProject => (QualityProjectDataTable)Tables["QualityProject"];

        public QualityProjectConnectionDataTable QualityProjectConnection => (QualityProjectConnectionDataTable)Tables["QualityProjectConnection"];

        public QualityProjectModuleDataTable QualityProjectModule => (QualityProjectModuleDataTable)Tables["QualityProjectModule"];

        /// <summary>
        /// A typed table whose rows are numbered by an Id.
        /// </summary>
        public abstract partial class TypedTable<TRow> : Quarinor.Dal.TypedTable<TRow> where TRow : DataRow
        {
            protected TypedTable(string name, Func<DataRowBuilder, TRow> newRow) : base(name, newRow)
            {
                // Ids are generated from a seed of 1 with the default step of 1, so the first row
                // of a table gets Id 1 and the next one gets 2. The column rejects DBNull.
                Columns.Add(new DataColumn("Id", typeof(int)) { AllowDBNull = false, AutoIncrement = true, AutoIncrementSeed = 1 });
            }

            public DataColumn IdColumn => Columns["Id"];
        }

        public partial class QualityProjectDataTable : TypedTable<QualityProjectRow>
        {
            public QualityProjectDataTable() : base("QualityProject", builder => new QualityProjectRow(builder))
            {
                Columns.Add(new DataColumn("Name", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("DatabaseName", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("CreationDate", typeof(DateTime)) { AllowDBNull = false });
                Columns.Add(new DataColumn("ModificationDate", typeof(DateTime)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Owner", typeof(int)) { AllowDBNull = false });
                AddEditorColumns();
            }

            /// <summary>
            /// Only databaseName may be null. Name, the two dates and owner fill columns that
            /// reject DBNull, and Rows.Add checks those.
            /// </summary>
            public QualityProjectRow AddQualityProjectRow(string name, string databaseName, DateTime creationDate, DateTime modificationDate, int owner)
            {
                QualityProjectRow row = (QualityProjectRow)NewRow();
                row["Name"] = name;
                // The cast to object lets ?? join a string and DBNull, which share no other type.
                // A null name becomes DBNull in the column.
                row["DatabaseName"] = (object)databaseName ?? DBNull.Value;
                row["CreationDate"] = creationDate;
                row["ModificationDate"] = modificationDate;
                row["Owner"] = owner;
                Rows.Add(row);
                return row;
            }
        }

        public partial class QualityProjectRow : DataRow
        {
            internal QualityProjectRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Id { get => (int)this["Id"]; set => this["Id"] = value; }

            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }

            /// <summary>
            /// The connections of the project held in the same DataSet (none when the row stands alone).
            /// </summary>
            public QualityProjectConnectionRow[] GetQualityProjectConnectionRows()
            {
                // A table that stands alone has no DataSet, and Relations[name] yields null for an
                // unknown name. Both cases end in the empty array below.
                DataRelation relation = Table.DataSet?.Relations[ConnectionsRelation];
                if (relation == null)
                {
                    return new QualityProjectConnectionRow[0];
                }
                // The cast holds because the child table overrides GetRowType, so GetChildRows
                // builds an array of QualityProjectConnectionRow.
                return (QualityProjectConnectionRow[])GetChildRows(relation);
            }
        }

        public partial class QualityProjectConnectionDataTable : TypedTable<QualityProjectConnectionRow>
        {
            public QualityProjectConnectionDataTable() : base("QualityProjectConnection", builder => new QualityProjectConnectionRow(builder))
            {
                // QualityProjectId allows DBNull, so a connection can exist without a parent
                // project.
                Columns.Add(new DataColumn("QualityProjectId", typeof(int)) { AllowDBNull = true });
                Columns.Add(new DataColumn("UIOrder", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("ProjectName", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("ProjectLocation", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("ConnectionType", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Server", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("DatabaseName", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("ProjectInternalCode", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("RmsConnectionSource", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("UseCredentials", typeof(bool)) { AllowDBNull = false });
                Columns.Add(new DataColumn("IsEnabled", typeof(bool)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Version", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Options", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("ProjectId", typeof(int)) { AllowDBNull = true });
                Columns.Add(new DataColumn("UserName", typeof(string)) { AllowDBNull = true });
                AddEditorColumns();
            }

            public DataColumn QualityProjectIdColumn => Columns["QualityProjectId"];

            /// <summary>
            /// A connection of the quality project, its values in the order the editor gives them: its test status,
            /// name and description, the tool's type and server, the tool's project (name and code), the connection
            /// string, whether credentials are asked, whether it is enabled, its place in the list and its options
            /// (the version stays the schema's 1).
            /// </summary>
            public QualityProjectConnectionRow AddQualityProjectConnectionRow(QualityProjectRow parentQualityProjectRow, int connectionStatus, string connectionName, string connectionDescription, int connectionType, string server, string projectName, string projectInternalCode, string rmsConnectionSource, bool useCredentials, bool isEnabled, int uiOrder, int options, int? projectId, string userName)
            {
                QualityProjectConnectionRow row = (QualityProjectConnectionRow)NewRow();
                // With no parent row, the boxed null int becomes DBNull and the connection is left
                // unattached.
                row["QualityProjectId"] = (object)parentQualityProjectRow?.Id ?? DBNull.Value;
                row["ConnectionStatus"] = connectionStatus;
                row["ConnectionName"] = (object)connectionName ?? DBNull.Value;
                row["ConnectionDescription"] = (object)connectionDescription ?? DBNull.Value;
                row["ConnectionType"] = connectionType;
                row["Server"] = (object)server ?? DBNull.Value;
                row["ProjectName"] = projectName;
                row["ProjectInternalCode"] = (object)projectInternalCode ?? DBNull.Value;
                row["RmsConnectionSource"] = (object)rmsConnectionSource ?? DBNull.Value;
                row["UseCredentials"] = useCredentials;
                row["IsEnabled"] = isEnabled;
                row["UIOrder"] = uiOrder;
                // Every connection added here gets Version 1, whatever the caller passes.
                row["Version"] = 1;
                row["Options"] = options;
                // A null projectId boxes to null and becomes DBNull, which IsProjectIdNull then
                // reports.
                row["ProjectId"] = (object)projectId ?? DBNull.Value;
                row["UserName"] = (object)userName ?? DBNull.Value;
                Rows.Add(row);
                return row;
            }
        }

        public partial class QualityProjectConnectionRow : DataRow
        {
            internal QualityProjectConnectionRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Id and the other typed getters cast the column value directly, so they throw
            /// InvalidCastException when the column holds DBNull.
            /// </summary>
            public int Id { get => (int)this["Id"]; set => this["Id"] = value; }

            public int UIOrder { get => (int)this["UIOrder"]; set => this["UIOrder"] = value; }

            public string ProjectName { get => (string)this["ProjectName"]; set => this["ProjectName"] = value; }

            public int ConnectionType => (int)this["ConnectionType"];

            /// <summary>
            /// This property maps DBNull to null when read and null back to DBNull when written, so
            /// callers never see DBNull.
            /// </summary>
            public string ProjectInternalCode { get => IsNull("ProjectInternalCode") ? null : (string)this["ProjectInternalCode"]; set => this["ProjectInternalCode"] = (object)value ?? DBNull.Value; }

            public bool IsEnabled { get => (bool)this["IsEnabled"]; set => this["IsEnabled"] = value; }

            /// <summary>
            /// ProjectId has no typed getter, so callers check this before reading the column.
            /// </summary>
            public bool IsProjectIdNull()
            {
                return IsNull("ProjectId");
            }
        }

        public partial class QualityProjectModuleDataTable : TypedTable<QualityProjectModuleRow>
        {
            public QualityProjectModuleDataTable() : base("QualityProjectModule", builder => new QualityProjectModuleRow(builder))
            {
                // ConnectionId is the child side of the modules relation. Its value must be the Id
                // of a connection in the same DataSet.
                Columns.Add(new DataColumn("ConnectionId", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("BlockInternalCode", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("IsEnabled", typeof(bool)) { AllowDBNull = false });
                Columns.Add(new DataColumn("BlockId", typeof(int)) { AllowDBNull = true });
                AddEditorColumns();
            }
        }

        public partial class QualityProjectModuleRow : DataRow
        {
            internal QualityProjectModuleRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string BlockInternalCode => (string)this["BlockInternalCode"];

            public bool IsEnabled => (bool)this["IsEnabled"];

            /// <summary>
            /// BlockId may hold DBNull and has no typed getter, so callers check this before
            /// reading it.
            /// </summary>
            public bool IsBlockIdNull()
            {
                return IsNull("BlockId");
            }
        }
    }
}
