/*
 * Defines the in-memory table for the users report: one row per user, with the user's company,
 * first and last login dates, a login count and an action count. Its ToString turns the rows into
 * XML text.
 */
using System;
using System.Data;
using System.IO;

namespace User.Stats.DAL.DataSet
{
    public partial class REPORTSDataSet
    {
        public class MonthlyUsersReportDataTableDataTable : TypedTableBase<MonthlyUsersReportDataTableRow>
        {
            public MonthlyUsersReportDataTableDataTable()
            {
                TableName = "MonthlyUsersReportDataTable";
            Columns.Add("USERUserName", typeof(string));
            Columns.Add("COMPANYName", typeof(string));
            Columns.Add("COMPANYId", typeof(long));
            // The two dates are DateTime columns, so a DBNull stays DBNull in the table but makes
            // the row getters throw.
            Columns.Add("USERFirstLoginDate", typeof(DateTime));
            Columns.Add("USERLastLoginDate", typeof(DateTime));
            Columns.Add("LOGINCount", typeof(long));
            Columns.Add("CountOfActionForLogin", typeof(long));
            }

            protected override Type GetRowType()
            {
                return typeof(MonthlyUsersReportDataTableRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new MonthlyUsersReportDataTableRow(builder);
            }

            /// <summary>
            /// The rows as XML (one element per row, one child per column), as the report
            /// templates take them.
            /// </summary>
            public override string ToString()
            {
                // WriteXml writes data only, without a schema. Each row becomes an element named
                // after TableName with one child per non-null column, so a user with no login
                // count simply lacks that child.
                using (StringWriter writer = new StringWriter())
                {
                    WriteXml(writer);
                    return writer.ToString();
                }
            }
        }
    }
}
