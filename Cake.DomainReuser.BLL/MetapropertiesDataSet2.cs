/*
 * A typed table stores each found pattern slot as an untyped object together with its int
 * position. AddPattern_SLOT_AndPositionRow fills the two cells by position, and the row-type
 * overrides make NewRow return Pattern_SLOT_AndPositionRow, so the cast there holds. Count and the
 * IEnumerable implementation let callers size and foreach the table directly.
 */
using System;
using System.Collections;
using System.Data;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The slots a metaproperty search found: one row per slot setup, with its position in its pattern.
    /// </summary>
    public class MetapropertiesDataSet2 : DataSet
    {
        public class Pattern_SLOT_AndPositionDataTable : DataTable, IEnumerable
        {
            public Pattern_SLOT_AndPositionDataTable()
                : base("Pattern_SLOT_AndPosition")
            {
                // Because the column type is object, any slot type is accepted, and the column
                // does no type checking.
                Columns.Add("PatternSlot", typeof(object));
                Columns.Add("Position", typeof(int));
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public Pattern_SLOT_AndPositionRow AddPattern_SLOT_AndPositionRow(object patternSlot, int position)
            {
                Pattern_SLOT_AndPositionRow row = (Pattern_SLOT_AndPositionRow)NewRow();
                // The slot goes first and the position second, matching the constructor's column
                // order.
                row.ItemArray = new object[] { patternSlot, position };
                Rows.Add(row);
                return row;
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(Pattern_SLOT_AndPositionRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new Pattern_SLOT_AndPositionRow(builder);
            }
        }

        public class Pattern_SLOT_AndPositionRow : DataRow
        {
            internal Pattern_SLOT_AndPositionRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public object PatternSlot
            {
                // A DBNull cell reads as null, so callers must handle a null slot.
                get { return IsNull("PatternSlot") ? null : this["PatternSlot"]; }
            }

            public int Position
            {
                // Throws InvalidCastException if the position cell is DBNull.
                get { return (int)this["Position"]; }
            }
        }
    }
}
