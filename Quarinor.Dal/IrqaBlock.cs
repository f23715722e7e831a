/*
 * Maps the IrqaBlock table into a DataSet whose typed table defines ten columns and whose rows
 * expose each column as a property. The table constructor builds the schema and passes a factory,
 * so the rows it creates are IrqaBlockRow objects. The row properties then read and write through
 * the table's named column accessors. Columns with AllowDBNull true hold DBNull until set. For
 * Code, MetricsDescription and CustomReportNotification the row pairs an Is...Null check with a
 * Nullable... getter that turns DBNull into null.
 */
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Typed DataSet of the table IrqaBlock: blocks (modules) of the projects, and the metric templates (default blocks for default metrics).
    /// </summary>
    public partial class IrqaBlock : TypedDataSet<IrqaBlock.IrqaBlockDataTable>
    {
        public IrqaBlockDataTable IrqaBlockTable => Table;

        public partial class IrqaBlockDataTable : TypedTable<IrqaBlockRow>
        {
            /// <summary>
            /// The lambda makes the table create IrqaBlockRow instances instead of plain DataRow
            /// objects, which the row's TypedTable cast relies on.
            /// </summary>
            public IrqaBlockDataTable() : base("IrqaBlock", builder => new IrqaBlockRow(builder))
            {
                // id, Name and DefaultForMetrics are the only columns that refuse DBNull without a
                // DefaultValue, so all three must be set before the row is added.
                Columns.Add(new DataColumn("id", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("IrqaProject", typeof(int)) { AllowDBNull = true });
                Columns.Add(new DataColumn("Code", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("Name", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Location", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("Url", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("MetricsBlock", typeof(int)) { AllowDBNull = true });
                Columns.Add(new DataColumn("DefaultForMetrics", typeof(bool)) { AllowDBNull = false });
                Columns.Add(new DataColumn("MetricsDescription", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("CustomReportNotification", typeof(bool)) { AllowDBNull = true });
            }

            /// <summary>
            /// Each accessor looks the column up by name on every call; the indexer returns null
            /// for a name not in the collection, so these strings must match the constructor's.
            /// </summary>
            public DataColumn idColumn => Columns["id"];

            public DataColumn IrqaProjectColumn => Columns["IrqaProject"];

            public DataColumn CodeColumn => Columns["Code"];

            public DataColumn NameColumn => Columns["Name"];

            public DataColumn LocationColumn => Columns["Location"];

            public DataColumn UrlColumn => Columns["Url"];

            public DataColumn MetricsBlockColumn => Columns["MetricsBlock"];

            public DataColumn DefaultForMetricsColumn => Columns["DefaultForMetrics"];

            public DataColumn MetricsDescriptionColumn => Columns["MetricsDescription"];

            public DataColumn CustomReportNotificationColumn => Columns["CustomReportNotification"];

            public void AddIrqaBlockRow(IrqaBlockRow row)
            {
                // Rows.Add throws if id, Name or DefaultForMetrics is still DBNull, or if the row
                // already belongs to a table.
                Rows.Add(row);
            }
        }

        public partial class IrqaBlockRow : DataRow
        {
            internal IrqaBlockRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Casts the owning table back to its typed form so the properties can use its column
            /// accessors; it holds for rows built by the factory passed in the table constructor.
            /// </summary>
            private IrqaBlockDataTable TypedTable => (IrqaBlockDataTable)Table;

            public int id
            {
                // The getters cast the stored object directly; on a DBNull column the cast throws
                // InvalidCastException, which is why the nullable columns below come with
                // Is...Null checks.
                get => (int)this[TypedTable.idColumn];
                set => this[TypedTable.idColumn] = value;
            }

            public int IrqaProject
            {
                get => (int)this[TypedTable.IrqaProjectColumn];
                set => this[TypedTable.IrqaProjectColumn] = value;
            }

            /// <summary>
            /// The block's code in its requirements tool (the Code column).
            /// </summary>
            public string internalCode => IsNull(TypedTable.CodeColumn) ? null : (string)this[TypedTable.CodeColumn];

            public string Code
            {
                get => (string)this[TypedTable.CodeColumn];
                set => this[TypedTable.CodeColumn] = value;
            }

            /// <summary>
            /// Returns null rather than throwing when Code is DBNull: a block without a code gives
            /// null, and one with code "B1" gives "B1".
            /// </summary>
            public string NullableCode => IsCodeNull() ? null : (string)Code;

            public bool IsCodeNull()
            {
                return IsNull(TypedTable.CodeColumn);
            }

            public string Name
            {
                get => (string)this[TypedTable.NameColumn];
                set => this[TypedTable.NameColumn] = value;
            }

            public string Location
            {
                get => (string)this[TypedTable.LocationColumn];
                set => this[TypedTable.LocationColumn] = value;
            }

            public string Url
            {
                get => (string)this[TypedTable.UrlColumn];
                set => this[TypedTable.UrlColumn] = value;
            }

            /// <summary>
            /// MetricsBlock allows DBNull; call IsMetricsBlockNull first, since this getter casts
            /// straight to int.
            /// </summary>
            public int MetricsBlock
            {
                get => (int)this[TypedTable.MetricsBlockColumn];
                set => this[TypedTable.MetricsBlockColumn] = value;
            }

            public bool IsMetricsBlockNull()
            {
                return IsNull(TypedTable.MetricsBlockColumn);
            }

            /// <summary>
            /// The column refuses DBNull, so once the row is in the table the plain bool cast
            /// always has a value.
            /// </summary>
            public bool DefaultForMetrics
            {
                get => (bool)this[TypedTable.DefaultForMetricsColumn];
                set => this[TypedTable.DefaultForMetricsColumn] = value;
            }

            public string MetricsDescription
            {
                get => (string)this[TypedTable.MetricsDescriptionColumn];
                set => this[TypedTable.MetricsDescriptionColumn] = value;
            }

            /// <summary>
            /// Gives null for a DBNull description instead of letting the string cast throw.
            /// </summary>
            public string NullableMetricsDescription => IsMetricsDescriptionNull() ? null : (string)MetricsDescription;

            public bool IsMetricsDescriptionNull()
            {
                return IsNull(TypedTable.MetricsDescriptionColumn);
            }

            public bool CustomReportNotification
            {
                get => (bool)this[TypedTable.CustomReportNotificationColumn];
                set => this[TypedTable.CustomReportNotificationColumn] = value;
            }

            /// <summary>
            /// Three states: null when the column is DBNull, otherwise true or false.
            /// </summary>
            public bool? NullableCustomReportNotification => IsCustomReportNotificationNull() ? null : (bool?)CustomReportNotification;

            public bool IsCustomReportNotificationNull()
            {
                return IsNull(TypedTable.CustomReportNotificationColumn);
            }
        }
    }
}
