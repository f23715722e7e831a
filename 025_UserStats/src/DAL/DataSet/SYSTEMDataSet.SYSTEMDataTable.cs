/*
 * Defines the typed in-memory SYSTEM table of key and value pairs, with a long ID and two text
 * columns.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class SYSTEMDataSet
    {
        public class SYSTEMDataTable : TypedTableBase<SYSTEMRow>
        {
            public SYSTEMDataTable()
            {
                TableName = "SYSTEM";
            Columns.Add("ID", typeof(long));
            // Fill matches columns by name without regard to case, so a result column named key
            // also fills this one.
            Columns.Add("KEY", typeof(string));
            Columns.Add("VALUE", typeof(string));
            }

            protected override Type GetRowType()
            {
                return typeof(SYSTEMRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SYSTEMRow(builder);
            }
        }
    }
}
