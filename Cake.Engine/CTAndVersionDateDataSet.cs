/*
 * Holds a single table of CT and version-date pairs, built in code rather than from a schema. The
 * data set adds its one table in its constructor and finds it again by name, the table adds typed
 * rows and enumerates them as typed rows, and each row reads its two columns back by name through
 * casts.
 */
using System;
using System.Data;

namespace Cake.Engine
{
    /// <summary>
    /// The light versions of an artifact: one row per version, its consistency token and the date it was made.
    /// </summary>
    public class CTAndVersionDateDataSet : DataSet
    {
        public CTAndVersionDateDataSet()
        {
            DataSetName = "CTAndVersionDateDataSet";
            // The table gives itself the name CTAndVersionDate in its base constructor, and the
            // CTAndVersionDate property looks it up by that name; renaming one side alone makes
            // the property return null.
            Tables.Add(new CTAndVersionDateDataTable());
        }

        public CTAndVersionDateDataTable CTAndVersionDate
        {
            get { return (CTAndVersionDateDataTable)Tables["CTAndVersionDate"]; }
        }

        public class CTAndVersionDateDataTable : DataTable, System.Collections.Generic.IEnumerable<CTAndVersionDateRow>
        {
            public CTAndVersionDateDataTable()
                : base("CTAndVersionDate")
            {
                Columns.Add("CT", typeof(int));
                Columns.Add("VersionDate", typeof(DateTime));
            }

            public CTAndVersionDateRow AddCTAndVersionDateRow(int ct, DateTime versionDate)
            {
                // NewRow goes through NewRowFromBuilder below, so the cast to CTAndVersionDateRow
                // holds for every row this table creates.
                CTAndVersionDateRow row = (CTAndVersionDateRow)NewRow();
                row["CT"] = ct;
                row["VersionDate"] = versionDate;
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// GetRowType and NewRowFromBuilder together make every row of this table a
            /// CTAndVersionDateRow, which the casts in AddCTAndVersionDateRow and GetEnumerator
            /// rely on.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(CTAndVersionDateRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new CTAndVersionDateRow(builder);
            }

            /// <summary>
            /// Yields each row, cast to the typed row, in Rows order; nothing is read until the
            /// caller iterates.
            /// </summary>
            public System.Collections.Generic.IEnumerator<CTAndVersionDateRow> GetEnumerator()
            {
                foreach (DataRow row in Rows)
                {
                    yield return (CTAndVersionDateRow)row;
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        public class CTAndVersionDateRow : DataRow
        {
            internal CTAndVersionDateRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The consistency token of the version.
            /// </summary>
            public int CT
            {
                // A DBNull in the column makes this cast throw InvalidCastException;
                // AddCTAndVersionDateRow always sets both columns.
                get { return (int)this["CT"]; }
            }

            public DateTime VersionDate
            {
                get { return (DateTime)this["VersionDate"]; }
            }
        }
    }
}
