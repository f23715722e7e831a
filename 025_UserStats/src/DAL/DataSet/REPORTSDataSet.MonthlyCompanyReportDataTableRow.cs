/*
 * A typed row for the company report, with typed getters and setters and null tests for two of the
 * columns.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class REPORTSDataSet
    {
        public class MonthlyCompanyReportDataTableRow : DataRow
        {
            internal MonthlyCompanyReportDataTableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string USERUserName
            {
                get { return (string)this["USERUserName"]; }
                set { this["USERUserName"] = value; }
            }

            public long LOGINCount
            {
                // Throws when LOGINCount is DBNull, so test IsLOGINCountNull first.
                get { return (long)this["LOGINCount"]; }
                set { this["LOGINCount"] = value; }
            }

            public long CountOfActionForLogin
            {
                // No null test exists for this column, so this getter throws on a DBNull action
                // count.
                get { return (long)this["CountOfActionForLogin"]; }
                set { this["CountOfActionForLogin"] = value; }
            }

            /// <summary>
            /// True when the count is DBNull, e.g. for a user with no login row that month.
            /// </summary>
            public bool IsLOGINCountNull()
            {
                return IsNull("LOGINCount");
            }

            /// <summary>
            /// Test this before USERUserName, whose string cast throws on DBNull.
            /// </summary>
            public bool IsUSERUserNameNull()
            {
                return IsNull("USERUserName");
            }
        }
    }
}
