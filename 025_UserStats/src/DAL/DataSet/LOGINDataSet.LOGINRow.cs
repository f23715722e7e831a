/*
 * A typed row over the LOGIN columns. The plain properties cast and throw on DBNull, and the
 * Nullable ones give null instead for the ID and COUNT columns.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class LOGINDataSet
    {
        public class LOGINRow : DataRow
        {
            internal LOGINRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ID
            {
                get { return (long)this["ID"]; }
                set { this["ID"] = value; }
            }

            public long USER
            {
                get { return (long)this["USER"]; }
                set { this["USER"] = value; }
            }

            public long MONTH
            {
                get { return (long)this["MONTH"]; }
                set { this["MONTH"] = value; }
            }

            public long COUNT
            {
                // Throws when COUNT is DBNull; read NullableCount when the count may not be set
                // yet.
                get { return (long)this["COUNT"]; }
                set { this["COUNT"] = value; }
            }

            public DateTime FIRSTMONTHLYLOGIN
            {
                // DateTime is a value type, so a DBNull here throws instead of giving a default
                // date.
                get { return (DateTime)this["FIRSTMONTHLYLOGIN"]; }
                set { this["FIRSTMONTHLYLOGIN"] = value; }
            }

            public DateTime LASTMONTHLYLOGIN
            {
                get { return (DateTime)this["LASTMONTHLYLOGIN"]; }
                set { this["LASTMONTHLYLOGIN"] = value; }
            }

            /// <summary>
            /// The actions adapter uses this to refuse a login row that has no id yet.
            /// </summary>
            public long? NullableId
            {
                get { return IsNull("ID") ? null : (long?)this["ID"]; }
            }

            /// <summary>
            /// Null for a DBNull count, otherwise the stored long, e.g. 3 stays 3.
            /// </summary>
            public long? NullableCount
            {
                get { return IsNull("COUNT") ? null : (long?)this["COUNT"]; }
            }
        }
    }
}
