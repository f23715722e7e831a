// Example host (stand-in for Excel's part): reads a workbook's first sheet from a tab-separated
// file (a stand-in for an .xlsx: one line a row, the first row the column headers) and prints the
// sheet with its cells' conditional formats.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;

namespace OfficeHost
{
    internal static class ExcelSheet
    {
        internal static void Load(Excel.Workbook workbook, string file)
        {
            if (!File.Exists(file))
            {
                return;
            }
            Excel.Worksheet sheet = workbook.Sheets[0];
            string[] lines = File.ReadAllLines(file);
            for (int row = 0; row < lines.Length; row++)
            {
                string[] values = lines[row].Split('\t');
                for (int column = 0; column < values.Length; column++)
                {
                    if (values[column].Length > 0)
                    {
                        sheet.Cells[row + 1, column + 1] = values[column];
                    }
                }
            }
        }

        internal static void Print(Excel.Application excel)
        {
            Excel.Workbook workbook = excel.ActiveWorkbook;
            Excel.Worksheet sheet = workbook.Sheets[0];
            Excel.Range selection = excel.Selection;
            Console.WriteLine("  workbook \"{0}\" ({1}), sheet \"{2}\", selected R{3}C{4}", workbook.Name,
                workbook.Path.Length == 0 ? "not saved" : workbook.Path, sheet.Name, selection.Row, selection.Column);
            List<Tuple<int, int>> held = sheet.Held.Keys.ToList();
            foreach (int row in held.Select(key => key.Item1).Distinct().OrderBy(row => row))
            {
                IEnumerable<string> cells = held.Where(key => key.Item1 == row).OrderBy(key => key.Item2)
                    .Select(key => string.Format("C{0}=\"{1}\"", key.Item2, (string)sheet.Cells[row, key.Item2].Text));
                Console.WriteLine("  R{0}: {1}", row, string.Join(" ", cells));
                foreach (var key in held.Where(key => key.Item1 == row).OrderBy(key => key.Item2))
                {
                    foreach (Excel.FormatCondition condition in sheet.Cells[row, key.Item2].FormatConditions)
                    {
                        Console.WriteLine("    C{0} format condition: value {1} \"{2}\" -> font {3:X6}, fill {4:X6}", key.Item2,
                            condition.Operator, condition.Formula1, (int)condition.Font.Color, (int)condition.Interior.Color);
                    }
                }
            }
        }
    }
}
