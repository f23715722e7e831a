using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Cake.Utilities
{
    /// <summary>
    /// Writes a table as comma-separated values.
    /// </summary>
    public static class CSVRepository
    {
        /// <summary>
        /// One line per row (after the columns' names when includeColumnNames), values joined by the separator and
        /// quoted when they hold it, a quote or a line break. False when the file can't be written.
        /// </summary>
        public static bool ExportInCsvFormat(string path, char separator, bool includeColumnNames, DataTable table)
        {
            List<string> lines = new List<string>();
            if (includeColumnNames)
            {
                lines.Add(string.Join(separator.ToString(), table.Columns.Cast<DataColumn>().Select(c => Quote(c.ColumnName, separator))));
            }
            lines.AddRange(table.Rows.Cast<DataRow>().Select(r => string.Join(separator.ToString(), r.ItemArray.Select(v => Quote(System.Convert.ToString(v), separator)))));
            try
            {
                File.WriteAllLines(path, lines);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        private static string Quote(string value, char separator)
        {
            return value.IndexOfAny(new[] { separator, '"', '\n', '\r' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
