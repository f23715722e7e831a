/*
 * A typed row over the MONTH columns, with one property per column that casts the stored value to
 * long.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class MONTHDataSet
    {
        public class MONTHRow : DataRow
        {
            internal MONTHRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ID
            {
                get { return (long)this["ID"]; }
                set { this["ID"] = value; }
            }

            public long YEAR_ID
            {
                get { return (long)this["YEAR_ID"]; }
                set { this["YEAR_ID"] = value; }
            }

            public long MONTH
            {
                // Holds an Enums.MONTHS value that the adapter stored as its long number.
                get { return (long)this["MONTH"]; }
                set { this["MONTH"] = value; }
            }

            /// <summary>
            /// Null instead of an exception when ID is DBNull.
            /// </summary>
            public long? NullableId
            {
                get { return IsNull("ID") ? null : (long?)this["ID"]; }
            }
        }
    }
}
