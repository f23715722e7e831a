using System;
using System.Collections;
using System.Data;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A typed table of the stemming and semantic lists: its rows are made as their row type (the pattern of
    /// Quarinor.Dal's TypedTable).
    /// </summary>
    public abstract class TypedTable<TRow> : DataTable, IEnumerable where TRow : DataRow
    {
        private readonly Func<DataRowBuilder, TRow> newRow;

        protected TypedTable(string name, Func<DataRowBuilder, TRow> newRow)
            : base(name)
        {
            this.newRow = newRow;
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return Rows.GetEnumerator();
        }

        protected TRow AddRow(params object[] values)
        {
            TRow row = (TRow)NewRow();
            row.ItemArray = values;
            Rows.Add(row);
            return row;
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return newRow(builder);
        }
    }
}
