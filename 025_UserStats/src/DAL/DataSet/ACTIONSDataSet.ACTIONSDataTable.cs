/*
 * Defines the typed in-memory ACTIONS table that the actions adapter fills: its name, its four
 * typed columns, and a row factory that makes every new row an ACTIONSRow.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class ACTIONSDataSet
    {
        public class ACTIONSDataTable : TypedTableBase<ACTIONSRow>
        {
            public ACTIONSDataTable()
            {
                TableName = "ACTIONS";
            // Fill matches result columns to these names, so they must equal the column names the
            // queries return.
            Columns.Add("ID", typeof(long));
            Columns.Add("LOGIN", typeof(long));
            Columns.Add("ACTION", typeof(long));
            Columns.Add("ACTIONDATE", typeof(DateTime));
            }

            protected override Type GetRowType()
            {
                return typeof(ACTIONSRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ACTIONSRow(builder);
            }
        }
    }
}
