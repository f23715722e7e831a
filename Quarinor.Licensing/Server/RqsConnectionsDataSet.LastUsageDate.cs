/*
 * Gives connection rows an optional last-usage date whose column is added to the table the first
 * time a date is set, plus a typed way to create rows.
 */
using System;

namespace Quarinor.Licensing.Server
{
    public partial class RqsConnectionsDataSet
    {
        public partial class RqsConnectionsDataTable
        {
            public RqsConnectionsRow NewRqsConnectionsRow()
            {
                return (RqsConnectionsRow)NewRow();
            }
        }

        public partial class RqsConnectionsRow
        {
            private const string LastUsageDateColumn = "LastUsageDate";

            /// <summary>
            /// When the connection was last used; DateTime.MinValue while it has not been set.
            /// </summary>
            public DateTime LastUsageDate
            {
                // Rows of a table that never got the column, or that existed before it was added,
                // read as MinValue.
                get => Table.Columns.Contains(LastUsageDateColumn) && !IsNull(LastUsageDateColumn) ? (DateTime)this[LastUsageDateColumn] : DateTime.MinValue;
                set
                {
                    if (!Table.Columns.Contains(LastUsageDateColumn))
                    {
                        // Adding the column affects the whole table: every other row holds DBNull
                        // there and reads MinValue until set.
                        Table.Columns.Add(LastUsageDateColumn, typeof(DateTime));
                    }
                    this[LastUsageDateColumn] = value;
                }
            }
        }
    }
}
