/*
 * A typed row for the users report. The getters cast and throw on DBNull, and two null tests cover
 * the name and the login count.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class REPORTSDataSet
    {
        public class MonthlyUsersReportDataTableRow : DataRow
        {
            internal MonthlyUsersReportDataTableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string USERUserName
            {
                get { return (string)this["USERUserName"]; }
                set { this["USERUserName"] = value; }
            }

            public string COMPANYName
            {
                // A string cast of DBNull throws, so a user without a company name fails here.
                get { return (string)this["COMPANYName"]; }
                set { this["COMPANYName"] = value; }
            }

            public long COMPANYId
            {
                // The company's long id, kept next to its name in this row.
                get { return (long)this["COMPANYId"]; }
                set { this["COMPANYId"] = value; }
            }

            public DateTime USERFirstLoginDate
            {
                // Throws on DBNull; no null test exists for either login date.
                get { return (DateTime)this["USERFirstLoginDate"]; }
                set { this["USERFirstLoginDate"] = value; }
            }

            public DateTime USERLastLoginDate
            {
                get { return (DateTime)this["USERLastLoginDate"]; }
                set { this["USERLastLoginDate"] = value; }
            }

            /// <summary>
            /// Test IsLOGINCountNull before reading this.
            /// </summary>
            public long LOGINCount
            {
                get { return (long)this["LOGINCount"]; }
                set { this["LOGINCount"] = value; }
            }

            public long CountOfActionForLogin
            {
                get { return (long)this["CountOfActionForLogin"]; }
                set { this["CountOfActionForLogin"] = value; }
            }

            /// <summary>
            /// True when the count column holds DBNull.
            /// </summary>
            public bool IsLOGINCountNull()
            {
                return IsNull("LOGINCount");
            }

            /// <summary>
            /// Test this before USERUserName, which throws on DBNull.
            /// </summary>
            public bool IsUSERUserNameNull()
            {
                return IsNull("USERUserName");
            }
        }
    }
}
