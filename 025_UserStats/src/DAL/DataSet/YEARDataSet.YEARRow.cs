/*
 * A typed row over the YEAR columns; NullableId gives null where ID would throw.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class YEARDataSet
    {
        public class YEARRow : DataRow
        {
            internal YEARRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ID
            {
                get { return (long)this["ID"]; }
                set { this["ID"] = value; }
            }

            public long YEAR
            {
                // Throws on DBNull, like ID.
                get { return (long)this["YEAR"]; }
                set { this["YEAR"] = value; }
            }

            /// <summary>
            /// Null instead of an exception when ID holds DBNull.
            /// </summary>
            public long? NullableId
            {
                get { return IsNull("ID") ? null : (long?)this["ID"]; }
            }
        }
    }
}
