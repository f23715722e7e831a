/*
 * A typed row over the ACTIONS columns, with one property per column that casts the stored value
 * to the column's type.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class ACTIONSDataSet
    {
        public class ACTIONSRow : DataRow
        {
            internal ACTIONSRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ID
            {
                // The cast throws when ID holds DBNull, for instance in a row that was never
                // filled, so read NullableId when the id may be missing.
                get { return (long)this["ID"]; }
                set { this["ID"] = value; }
            }

            public long LOGIN
            {
                get { return (long)this["LOGIN"]; }
                set { this["LOGIN"] = value; }
            }

            public long ACTION
            {
                get { return (long)this["ACTION"]; }
                set { this["ACTION"] = value; }
            }

            public DateTime ACTIONDATE
            {
                get { return (DateTime)this["ACTIONDATE"]; }
                set { this["ACTIONDATE"] = value; }
            }

            /// <summary>
            /// Returns null where the ID getter would throw, so callers can test for a missing id
            /// first.
            /// </summary>
            public long? NullableId
            {
                get { return IsNull("ID") ? null : (long?)this["ID"]; }
            }
        }
    }
}
