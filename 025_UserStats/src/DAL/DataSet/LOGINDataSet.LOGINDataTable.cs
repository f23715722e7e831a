/*
 * Defines the typed in-memory LOGIN table: per-user, per-month login counts with the first and
 * last login times, all read by column name in Fill.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class LOGINDataSet
    {
        public class LOGINDataTable : TypedTableBase<LOGINRow>
        {
            public LOGINDataTable()
            {
                TableName = "LOGIN";
            Columns.Add("ID", typeof(long));
            Columns.Add("USER", typeof(long));
            Columns.Add("MONTH", typeof(long));
            Columns.Add("COUNT", typeof(long));
            // Both time columns are DateTime, so Fill converts provider date values to DateTime
            // with the invariant culture.
            Columns.Add("FIRSTMONTHLYLOGIN", typeof(DateTime));
            Columns.Add("LASTMONTHLYLOGIN", typeof(DateTime));
            }

            protected override Type GetRowType()
            {
                return typeof(LOGINRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LOGINRow(builder);
            }
        }
    }
}
