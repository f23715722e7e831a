/*
 * Defines the typed in-memory COMPANY table, with its long ID and two text columns, and makes
 * every new row a COMPANYRow.
 */
using System;
using System.Data;

namespace User.Stats.DAL.DataSet
{
    public partial class COMPANYDataSet
    {
        public class COMPANYDataTable : TypedTableBase<COMPANYRow>
        {
            public COMPANYDataTable()
            {
                TableName = "COMPANY";
            // Fill converts incoming values to these column types, so an integer id of any width
            // is stored as long.
            Columns.Add("ID", typeof(long));
            Columns.Add("CODE", typeof(string));
            Columns.Add("NAME", typeof(string));
            }

            protected override Type GetRowType()
            {
                return typeof(COMPANYRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new COMPANYRow(builder);
            }
        }
    }
}
