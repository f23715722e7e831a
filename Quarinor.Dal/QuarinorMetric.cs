/*
 * Holds the QuarinorMetric table. Each row names a metric, the Kind string of the rule that
 * measures it, and an optional Description. The table comes from the base TypedDataSet's Table
 * property. The rows read and write their columns through the typed column properties of their own
 * table.
 */
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Typed DataSet of the table QuarinorMetric: quality metrics and the rule (Kind) that measures each.
    /// </summary>
    public partial class QuarinorMetric : TypedDataSet<QuarinorMetric.QuarinorMetricDataTable>
    {
        public QuarinorMetricDataTable QuarinorMetricTable => Table;

        public partial class QuarinorMetricDataTable : TypedTable<QuarinorMetricRow>
        {
            public QuarinorMetricDataTable() : base("QuarinorMetric", builder => new QuarinorMetricRow(builder))
            {
                // The id column has no auto-increment and no default and rejects DBNull, so a row
                // added without an id is refused by Rows.Add.
                Columns.Add(new DataColumn("id", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Name", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Kind", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Description", typeof(string)) { AllowDBNull = true });
            }

            public DataColumn idColumn => Columns["id"];

            public DataColumn NameColumn => Columns["Name"];

            public DataColumn KindColumn => Columns["Kind"];

            public DataColumn DescriptionColumn => Columns["Description"];

            /// <summary>
            /// The row must come from this table's NewRow. Rows.Add refuses a row that already
            /// belongs to a table.
            /// </summary>
            public void AddQuarinorMetricRow(QuarinorMetricRow row)
            {
                Rows.Add(row);
            }
        }

        public partial class QuarinorMetricRow : DataRow
        {
            internal QuarinorMetricRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Looks up the typed table on every access, which gives the accessors below their
            /// column objects.
            /// </summary>
            private QuarinorMetricDataTable TypedTable => (QuarinorMetricDataTable)Table;

            public int id
            {
                get => (int)this[TypedTable.idColumn];
                set => this[TypedTable.idColumn] = value;
            }

            public string Name
            {
                get => (string)this[TypedTable.NameColumn];
                set => this[TypedTable.NameColumn] = value;
            }

            public string Kind
            {
                get => (string)this[TypedTable.KindColumn];
                set => this[TypedTable.KindColumn] = value;
            }

            /// <summary>
            /// The getter casts the cell straight to string, so it throws when Description holds
            /// DBNull. Use NullableDescription or IsDescriptionNull for rows that may lack one.
            /// </summary>
            public string Description
            {
                get => (string)this[TypedTable.DescriptionColumn];
                set => this[TypedTable.DescriptionColumn] = value;
            }

            /// <summary>
            /// Returns null in place of DBNull. For example, a metric added without a description
            /// gives null here.
            /// </summary>
            public string NullableDescription => IsDescriptionNull() ? null : (string)Description;

            public bool IsDescriptionNull()
            {
                return IsNull(TypedTable.DescriptionColumn);
            }
        }
    }
}
