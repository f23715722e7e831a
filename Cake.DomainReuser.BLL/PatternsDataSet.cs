/*
 * Holds patterns in a typed DataTable so pickers can list them. AddPatternRow stores each pattern
 * with its description, and the row-type overrides make every row a PatternRow, which reads the
 * pattern back. The table can be enumerated directly and yields those rows.
 */
using System;
using System.Collections;
using System.Data;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The pattern pickers' list: one row per pattern, the pattern itself in the Pattern column.
    /// </summary>
    public partial class PatternsDataSet : DataSet
    {
        public class PatternDataTable : DataTable, IEnumerable
        {
            public PatternDataTable()
                : base("Pattern")
            {
                PatternColumn = Columns.Add("Pattern", typeof(Pattern));
                DESCRIPTIONColumn = Columns.Add("DESCRIPTION", typeof(string));
            }

            public DataColumn PatternColumn { get; private set; }

            public DataColumn DESCRIPTIONColumn { get; private set; }

            public PatternRow AddPatternRow(Pattern pattern)
            {
                // NewRow builds the row through NewRowFromBuilder below, so the cast to PatternRow
                // holds; without that override the cast would throw.
                PatternRow row = (PatternRow)NewRow();
                // A null pattern or a null description stores DBNull in the DESCRIPTION cell.
                row.ItemArray = new object[] { pattern, (object)pattern?.Description ?? DBNull.Value };
                Rows.Add(row);
                return row;
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(PatternRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PatternRow(builder);
            }
        }

        public class PatternRow : DataRow
        {
            internal PatternRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public Pattern Pattern
            {
                // A DBNull cell reads as null instead of failing the cast.
                get { return IsNull("Pattern") ? null : (Pattern)this["Pattern"]; }
            }
        }
    }
}
