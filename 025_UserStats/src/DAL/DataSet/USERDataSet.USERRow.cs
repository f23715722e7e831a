/*
 * A typed row over the USER columns, with one property per column that casts the stored value.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class USERDataSet
    {
        public class USERRow : DataRow
        {
            internal USERRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ID
            {
                get { return (long)this["ID"]; }
                set { this["ID"] = value; }
            }

            public string CODE
            {
                get { return (string)this["CODE"]; }
                set { this["CODE"] = value; }
            }

            public string USERNAME
            {
                // Throws on a DBNull user name rather than giving null.
                get { return (string)this["USERNAME"]; }
                set { this["USERNAME"] = value; }
            }

            /// <summary>
            /// The long in the COMPANY column; a DBNull here throws.
            /// </summary>
            public long COMPANY
            {
                get { return (long)this["COMPANY"]; }
                set { this["COMPANY"] = value; }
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
