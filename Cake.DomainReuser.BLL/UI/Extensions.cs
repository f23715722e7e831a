using System.Data;
using System.Windows.Forms;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The data store's helpers for the WinForms screens (net48 only).
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Makes the text box suggest the values of the table's column as the user types (the column named
        /// columnName; nothing when the table has no such column).
        /// </summary>
        public static void AutoCompletedDataTable(TextBox textBox, DataTable autoCompletedDataTable, string columnName)
        {
            if (textBox == null || autoCompletedDataTable == null || !autoCompletedDataTable.Columns.Contains(columnName))
            {
                return;
            }
            AutoCompleteStringCollection values = new AutoCompleteStringCollection();
            foreach (DataRow row in autoCompletedDataTable.Rows)
            {
                if (!row.IsNull(columnName))
                {
                    values.Add(row[columnName].ToString());
                }
            }
            textBox.AutoCompleteCustomSource = values;
            textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }
    }
}
