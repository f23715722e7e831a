/*
 * A typed row over the SYSTEM columns; NullableValue gives null where the VALUE getter would
 * throw.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class SYSTEMDataSet
    {
        public class SYSTEMRow : DataRow
        {
            internal SYSTEMRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ID
            {
                get { return (long)this["ID"]; }
                set { this["ID"] = value; }
            }

            public string KEY
            {
                get { return (string)this["KEY"]; }
                set { this["KEY"] = value; }
            }

            public string VALUE
            {
                // Throws when VALUE is DBNull; use NullableValue for an optional value.
                get { return (string)this["VALUE"]; }
                set { this["VALUE"] = value; }
            }

            /// <summary>
            /// Null for a DBNull VALUE, otherwise the stored text, including an empty string.
            /// </summary>
            public string NullableValue
            {
                get { return IsNull("VALUE") ? null : (string)this["VALUE"]; }
            }
        }
    }
}
