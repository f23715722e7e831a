/*
 * A typed row over the COMPANY columns; each property casts the stored value and throws on DBNull.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class COMPANYDataSet
    {
        public class COMPANYRow : DataRow
        {
            internal COMPANYRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ID
            {
                get { return (long)this["ID"]; }
                set { this["ID"] = value; }
            }

            public string CODE
            {
                // Casting DBNull to string throws, so a missing CODE is an exception here, not a
                // null.
                get { return (string)this["CODE"]; }
                set { this["CODE"] = value; }
            }

            public string NAME
            {
                get { return (string)this["NAME"]; }
                set { this["NAME"] = value; }
            }

            /// <summary>
            /// Returns null instead of throwing when ID is DBNull; the text columns have no such
            /// check.
            /// </summary>
            public long? NullableId
            {
                get { return IsNull("ID") ? null : (long?)this["ID"]; }
            }
        }
    }
}
