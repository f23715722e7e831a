using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Oslc.Km.Parsers.Excel
{
    /// <summary>
    /// The Excel-to-SRL schema (a typed data set): the worksheet columns read as components (Nodes), their
    /// relations and their properties.
    /// </summary>
    public partial class ExcelDataModel : DataSet
    {
        public ExcelDataModel()
        {
            Tables.Add(new NodesDataTable());
            Tables.Add(new RelationDataTable());
            Tables.Add(new PropertyDataTable());
        }

        public partial class NodesDataTable : DataTable, IEnumerable<NodesRow>
        {
            public NodesDataTable()
            {
                TableName = "Nodes";
                Columns.Add("Column", typeof(string));
            }

            public IEnumerator<NodesRow> GetEnumerator()
            {
                foreach (DataRow row in Rows)
                {
                    yield return (NodesRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(NodesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new NodesRow(builder);
            }
        }

        public partial class NodesRow : DataRow
        {
            internal NodesRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Column
            {
                get { return (string)this["Column"]; }
                set { this["Column"] = value; }
            }
        }

        public partial class RelationDataTable : DataTable
        {
            public RelationDataTable()
            {
                TableName = "Relation";
            }
        }

        public partial class PropertyDataTable : DataTable
        {
            public PropertyDataTable()
            {
                TableName = "Property";
            }
        }
    }
}
