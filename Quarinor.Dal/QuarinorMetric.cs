using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Typed DataSet of the table QuarinorMetric: quality metrics and the rule (Kind) that measures each.
    /// </summary>
    public partial class QuarinorMetric : DataSet
    {
        public QuarinorMetric()
        {
            DataSetName = "QuarinorMetric";
            Tables.Add(new QuarinorMetricDataTable());
        }

        public QuarinorMetricDataTable QuarinorMetricTable => (QuarinorMetricDataTable)Tables["QuarinorMetric"];

        public partial class QuarinorMetricDataTable : DataTable, IEnumerable<QuarinorMetricRow>
        {
            public QuarinorMetricDataTable()
            {
                TableName = "QuarinorMetric";
                Columns.Add(new DataColumn("id", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Name", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Kind", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Description", typeof(string)) { AllowDBNull = true });
            }

            public DataColumn idColumn => Columns["id"];

            public DataColumn NameColumn => Columns["Name"];

            public DataColumn KindColumn => Columns["Kind"];

            public DataColumn DescriptionColumn => Columns["Description"];

            public int Count => Rows.Count;

            public QuarinorMetricRow this[int index] => (QuarinorMetricRow)Rows[index];

            public new QuarinorMetricRow NewRow()
            {
                return (QuarinorMetricRow)base.NewRow();
            }

            public void AddQuarinorMetricRow(QuarinorMetricRow row)
            {
                Rows.Add(row);
            }

            protected override Type GetRowType()
            {
                return typeof(QuarinorMetricRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new QuarinorMetricRow(builder);
            }

            public IEnumerator<QuarinorMetricRow> GetEnumerator()
            {
                foreach (DataRow row in Rows)
                {
                    yield return (QuarinorMetricRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new QuarinorMetricDataTable();
            }
        }

        public partial class QuarinorMetricRow : DataRow
        {
            internal QuarinorMetricRow(DataRowBuilder builder) : base(builder)
            {
            }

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

            public string Description
            {
                get => (string)this[TypedTable.DescriptionColumn];
                set => this[TypedTable.DescriptionColumn] = value;
            }

            public string NullableDescription => IsDescriptionNull() ? null : (string)Description;

            public bool IsDescriptionNull()
            {
                return IsNull(TypedTable.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[TypedTable.DescriptionColumn] = DBNull.Value;
            }
        }
    }
}
