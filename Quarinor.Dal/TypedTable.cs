/*
 * Base class for DataTables whose rows are a single DataRow subclass. A factory passed by the
 * subclass builds every row, GetRowType reports that subclass, and the indexer, NewRow and
 * enumerator cast rows back to it. Subclasses add their columns in their own constructors and use
 * AddRow or Rows.Add to insert rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Rows of a typed table, made, indexed and enumerated as their row type.
    /// </summary>
    public abstract class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        /// <summary>
        /// DataTable creates every row through NewRowFromBuilder, so this factory decides the class
        /// of every row. That makes the casts to TRow elsewhere in this class succeed.
        /// </summary>
        private readonly Func<DataRowBuilder, TRow> newRow;

        protected TypedTable(string name, Func<DataRowBuilder, TRow> newRow)
        {
            TableName = name;
            this.newRow = newRow;
        }

        /// <summary>
        /// Counts every row in Rows, including rows marked Deleted that have not yet been accepted.
        /// </summary>
        public int Count => Rows.Count;

        public TRow this[int index] => (TRow)Rows[index];

        /// <summary>
        /// Hides DataTable.NewRow only for callers that hold this type. The row is a TRow either
        /// way, because of the factory.
        /// </summary>
        public new TRow NewRow()
        {
            return (TRow)base.NewRow();
        }

        /// <summary>
        /// Values fill the columns by position, in the order the constructors added the columns.
        /// The row is added right away.
        /// </summary>
        protected TRow AddRow(params object[] values)
        {
            TRow row = NewRow();
            row.ItemArray = values;
            Rows.Add(row);
            return row;
        }

        /// <summary>
        /// Lets DataTable build row arrays, such as those from GetChildRows or Select, of type
        /// TRow.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return newRow(builder);
        }

        /// <summary>
        /// Yields every row in Rows in order, deleted ones included, each cast to TRow.
        /// </summary>
        public IEnumerator<TRow> GetEnumerator()
        {
            foreach (DataRow row in Rows)
            {
                yield return (TRow)row;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
