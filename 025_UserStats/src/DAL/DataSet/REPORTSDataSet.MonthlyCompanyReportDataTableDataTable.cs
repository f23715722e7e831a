/*
 * Defines the in-memory table for the company report: one row per user, with the user name, a
 * login count and an action count. Its ToString turns the rows into XML text.
 */
using System;
using System.Data;
using System.IO;

namespace User.Stats.DAL.DataSet
{
    public partial class REPORTSDataSet
    {
        public class MonthlyCompanyReportDataTableDataTable : TypedTableBase<MonthlyCompanyReportDataTableRow>
        {
            public MonthlyCompanyReportDataTableDataTable()
            {
                TableName = "MonthlyCompanyReportDataTable";
            // Column names are combined table and field names; the query that fills the table must
            // return exactly these names.
            Columns.Add("USERUserName", typeof(string));
            Columns.Add("LOGINCount", typeof(long));
            Columns.Add("CountOfActionForLogin", typeof(long));
            }

            protected override Type GetRowType()
            {
                return typeof(MonthlyCompanyReportDataTableRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new MonthlyCompanyReportDataTableRow(builder);
            }

            /// <summary>
            /// The rows as XML (one element per row, one child per column), as the report
            /// templates take them.
            /// </summary>
            public override string ToString()
            {
                // WriteXml writes the data only, without a schema. Each row becomes an element
                // named after TableName, and columns holding DBNull are left out of that element.
                using (StringWriter writer = new StringWriter())
                {
                    WriteXml(writer);
                    return writer.ToString();
                }
            }
        }
    }
}
