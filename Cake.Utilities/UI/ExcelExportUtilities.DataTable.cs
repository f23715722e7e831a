using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Cake.Utilities
{
    public static partial class ExcelExportUtilities
    {
        /// <summary>
        /// Saves the table where the user picks, as a sheet Excel opens (comma-separated values, a header row with
        /// the column names, UTF-8).
        /// </summary>
        public static void ExportDatatableToExcel(DataTable table)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = table.TableName, RestoreDirectory = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                StringBuilder sheet = new StringBuilder();
                sheet.AppendLine(string.Join(",", table.Columns.Cast<DataColumn>().Select(column => Cell(column.ColumnName))));
                foreach (DataRow row in table.Rows)
                {
                    sheet.AppendLine(string.Join(",", row.ItemArray.Select(value => Cell(value == null ? string.Empty : value.ToString()))));
                }
                File.WriteAllText(dialog.FileName, sheet.ToString(), Encoding.UTF8);
            }
        }

        private static string Cell(string value)
        {
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
