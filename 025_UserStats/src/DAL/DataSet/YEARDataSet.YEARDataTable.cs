/*
 * Defines the typed in-memory YEAR table: an id and the year number, both long.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class YEARDataSet
    {
        public class YEARDataTable : TypedTableBase<YEARRow>
        {
            public YEARDataTable()
            {
                TableName = "YEAR";
            Columns.Add("ID", typeof(long));
            Columns.Add("YEAR", typeof(long));
            }

            protected override Type GetRowType()
            {
                return typeof(YEARRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new YEARRow(builder);
            }
        }
    }
}
