/*
 * Holds the QuarinorMetricRange table. Each row gives a LowValue and HighValue band of one metric
 * and the quality level that band yields. The metric is referred to by its integer id in the
 * QuarinorMetric column. Rows read and write their columns through the typed column properties of
 * their table, and every column rejects DBNull.
 */
using System;
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Typed DataSet of the table QuarinorMetricRange: value ranges of a metric and the quality level (1 low, 2 medium, 3 high) each gives.
    /// </summary>
    public partial class QuarinorMetricRange : TypedDataSet<QuarinorMetricRange.QuarinorMetricRangeDataTable>
    {
        public QuarinorMetricRangeDataTable QuarinorMetricRangeTable => Table;

        public partial class QuarinorMetricRangeDataTable : TypedTable<QuarinorMetricRangeRow>
        {
            public QuarinorMetricRangeDataTable() : base("QuarinorMetricRange", builder => new QuarinorMetricRangeRow(builder))
            {
                Columns.Add(new DataColumn("id", typeof(int)) { AllowDBNull = false });
                // Holds the id of a QuarinorMetric row as a plain int.
                Columns.Add(new DataColumn("QuarinorMetric", typeof(int)) { AllowDBNull = false });
                // The bounds are doubles and both are required. Nothing here enforces LowValue ≤
                // HighValue or says whether a bound is inclusive.
                Columns.Add(new DataColumn("LowValue", typeof(double)) { AllowDBNull = false });
                Columns.Add(new DataColumn("HighValue", typeof(double)) { AllowDBNull = false });
                Columns.Add(new DataColumn("QualityId", typeof(int)) { AllowDBNull = false });
            }

            public DataColumn idColumn => Columns["id"];

            public DataColumn QuarinorMetricColumn => Columns["QuarinorMetric"];

            public DataColumn LowValueColumn => Columns["LowValue"];

            public DataColumn HighValueColumn => Columns["HighValue"];

            public DataColumn QualityIdColumn => Columns["QualityId"];

            /// <summary>
            /// Expects a row made by this table's NewRow and not yet added. A row with any column
            /// left DBNull is refused, because no column here allows DBNull.
            /// </summary>
            public void AddQuarinorMetricRangeRow(QuarinorMetricRangeRow row)
            {
                Rows.Add(row);
            }
        }

        public partial class QuarinorMetricRangeRow : DataRow
        {
            internal QuarinorMetricRangeRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Casts the owning table on every access, so that the accessors can use its column
            /// objects in place of names.
            /// </summary>
            private QuarinorMetricRangeDataTable TypedTable => (QuarinorMetricRangeDataTable)Table;

            public int id
            {
                get => (int)this[TypedTable.idColumn];
                set => this[TypedTable.idColumn] = value;
            }

            public int QuarinorMetric
            {
                get => (int)this[TypedTable.QuarinorMetricColumn];
                set => this[TypedTable.QuarinorMetricColumn] = value;
            }

            public double LowValue
            {
                get => (double)this[TypedTable.LowValueColumn];
                set => this[TypedTable.LowValueColumn] = value;
            }

            public double HighValue
            {
                get => (double)this[TypedTable.HighValueColumn];
                set => this[TypedTable.HighValueColumn] = value;
            }

            /// <summary>
            /// Must be set before the row is added, since its column rejects DBNull.
            /// </summary>
            public int QualityId
            {
                get => (int)this[TypedTable.QualityIdColumn];
                set => this[TypedTable.QualityIdColumn] = value;
            }
        }
    }
}
