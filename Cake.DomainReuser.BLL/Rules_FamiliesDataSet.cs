/*
 * Lists term tags in a one-column typed DataTable. AddTermTagsRow stores each tag, and the
 * row-type overrides make every row a TermTagsRow. That row reads the tag back through the table's
 * column object, and enumerating the table yields the rows.
 */
using System;
using System.Collections;
using System.Data;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The term tags the tag pickers list: one row per tag, the tag itself in the TermTag column.
    /// </summary>
    public partial class Rules_FamiliesDataSet : DataSet
    {
        public class TermTagsDataTable : DataTable, IEnumerable
        {
            public TermTagsDataTable()
                : base("TermTags")
            {
                TermTagColumn = Columns.Add("TermTag", typeof(Term_Tag));
            }

            public DataColumn TermTagColumn { get; private set; }

            public TermTagsRow AddTermTagsRow(Term_Tag termTag)
            {
                TermTagsRow row = (TermTagsRow)NewRow();
                // A null tag is stored as DBNull, which the TermTag property turns back into null.
                row.ItemArray = new object[] { (object)termTag ?? DBNull.Value };
                Rows.Add(row);
                return row;
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(TermTagsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TermTagsRow(builder);
            }
        }

        public class TermTagsRow : DataRow
        {
            private readonly TermTagsDataTable table;

            internal TermTagsRow(DataRowBuilder builder)
                : base(builder)
            {
                // The builder comes from a TermTagsDataTable, so this cast holds. Keeping the
                // table lets the getter look up the cell by column object rather than by name.
                table = (TermTagsDataTable)Table;
            }

            public Term_Tag TermTag
            {
                get { return IsNull(table.TermTagColumn) ? null : (Term_Tag)this[table.TermTagColumn]; }
            }
        }
    }
}
