/*
 * Defines the typed in-memory MONTH table that the month adapter fills: an id, the id of a YEAR
 * row and a month number, all long.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class MONTHDataSet
    {
        public class MONTHDataTable : TypedTableBase<MONTHRow>
        {
            public MONTHDataTable()
            {
                TableName = "MONTH";
            Columns.Add("ID", typeof(long));
            // Holds the id of a YEAR row; the month adapter filters on it together with MONTH.
            Columns.Add("YEAR_ID", typeof(long));
            Columns.Add("MONTH", typeof(long));
            }

            protected override Type GetRowType()
            {
                return typeof(MONTHRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new MONTHRow(builder);
            }
        }
    }
}
