/*
 * Defines the typed in-memory USER table: an id, a code, a user name and a long company number.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class USERDataSet
    {
        public class USERDataTable : TypedTableBase<USERRow>
        {
            public USERDataTable()
            {
                TableName = "USER";
            Columns.Add("ID", typeof(long));
            Columns.Add("CODE", typeof(string));
            Columns.Add("USERNAME", typeof(string));
            // Stored as long, so Fill converts any integer type the provider returns.
            Columns.Add("COMPANY", typeof(long));
            }

            protected override Type GetRowType()
            {
                return typeof(USERRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new USERRow(builder);
            }
        }
    }
}
