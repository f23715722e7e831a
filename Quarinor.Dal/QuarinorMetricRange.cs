using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Typed DataSet of the table QuarinorMetricRange: value ranges of a metric and the quality level (1 low, 2 medium, 3 high) each gives.
    /// </summary>
    public partial class QuarinorMetricRange : DataSet
    {
        public QuarinorMetricRange()
        {
            DataSetName = "QuarinorMetricRange";
            Tables.Add(new QuarinorMetricRangeDataTable());
        }

        public QuarinorMetricRangeDataTable QuarinorMetricRangeTable => (QuarinorMetricRangeDataTable)Tables["QuarinorMetricRange"];

        public partial class QuarinorMetricRangeDataTable : DataTable, IEnumerable<QuarinorMetricRangeRow>
        {
            public QuarinorMetricRangeDataTable()
            {
                TableName = "QuarinorMetricRange";
                Columns.Add(new DataColumn("id", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("QuarinorMetric", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("LowValue", typeof(double)) { AllowDBNull = false });
                Columns.Add(new DataColumn("HighValue", typeof(double)) { AllowDBNull = false });
                Columns.Add(new DataColumn("QualityId", typeof(int)) { AllowDBNull = false });
            }

            public DataColumn idColumn => Columns["id"];

            public DataColumn QuarinorMetricColumn => Columns["QuarinorMetric"];

            public DataColumn LowValueColumn => Columns["LowValue"];

            public DataColumn HighValueColumn => Columns["HighValue"];

            public DataColumn QualityIdColumn => Columns["QualityId"];

            public int Count => Rows.Count;

            public QuarinorMetricRangeRow this[int index] => (QuarinorMetricRangeRow)Rows[index];

            public new QuarinorMetricRangeRow NewRow()
            {
                return (QuarinorMetricRangeRow)base.NewRow();
            }

            public void AddQuarinorMetricRangeRow(QuarinorMetricRangeRow row)
            {
                Rows.Add(row);
            }

            protected override Type GetRowType()
            {
                return typeof(QuarinorMetricRangeRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new QuarinorMetricRangeRow(builder);
            }

            public IEnumerator<QuarinorMetricRangeRow> GetEnumerator()
            {
                foreach (DataRow row in Rows)
                {
                    yield return (QuarinorMetricRangeRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new QuarinorMetricRangeDataTable();
            }
        }

        public partial class QuarinorMetricRangeRow : DataRow
        {
            internal QuarinorMetricRangeRow(DataRowBuilder builder) : base(builder)
            {
            }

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

            public int QualityId
            {
                get => (int)this[TypedTable.QualityIdColumn];
                set => this[TypedTable.QualityIdColumn] = value;
            }
        }
    }
}
