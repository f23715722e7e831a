using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Oslc.Km.Parsers.Excel
{
    /// <summary>
    /// Reads what the Excel-to-SRL schema is built on: a workbook's sheets and the headers (first row) of a sheet's
    /// columns, and converts between column letters and numbers.
    /// </summary>
    public static partial class TrcExcelProcessor
    {
        /// <summary>
        /// The workbook's sheet names in their order.
        /// </summary>
        public static List<string> GetListOfSheets(string filePath)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(filePath, false))
            {
                return document.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Select(sheet => sheet.Name.Value).ToList();
            }
        }

        /// <summary>
        /// The headers of the first sheet's columns.
        /// </summary>
        public static List<string> GetListOfColumns(string filePath)
        {
            return GetListOfColumns(filePath, null);
        }

        /// <summary>
        /// The headers of the named sheet's columns (the first sheet when none is named), from column A to the last
        /// one with a header; a column without one has an empty header.
        /// </summary>
        public static List<string> GetListOfColumns(string filePath, string sheetName)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(filePath, false))
            {
                WorkbookPart workbookPart = document.WorkbookPart;
                Sheet sheet = workbookPart.Workbook.Sheets.Elements<Sheet>().FirstOrDefault(s => string.IsNullOrEmpty(sheetName) || s.Name.Value == sheetName);
                List<string> headers = new List<string>();
                if (sheet == null)
                {
                    return headers;
                }
                Worksheet worksheet = ((WorksheetPart)workbookPart.GetPartById(sheet.Id.Value)).Worksheet;
                Row firstRow = worksheet.GetFirstChild<SheetData>().Elements<Row>().FirstOrDefault();
                foreach (Cell cell in firstRow?.Elements<Cell>() ?? Enumerable.Empty<Cell>())
                {
                    int column = GetColumnNumber(new string(cell.CellReference.Value.TakeWhile(char.IsLetter).ToArray()));
                    while (headers.Count < column)
                    {
                        headers.Add(string.Empty);
                    }
                    headers.Add(GetCellText(workbookPart, cell));
                }
                return headers;
            }
        }

        /// <summary>
        /// The zero-based number of a column named by its letters ("A" is 0, "AA" 26); -1 for no letters.
        /// </summary>
        public static int GetColumnNumber(string columnLetters)
        {
            int number = 0;
            foreach (char letter in (columnLetters ?? string.Empty).ToUpperInvariant())
            {
                number = number * 26 + (letter - 'A' + 1);
            }
            return number - 1;
        }

        /// <summary>
        /// The letters of a column by its one-based number (1 is "A", 27 "AA"); empty for none.
        /// </summary>
        public static string ColumnIndexToColumnLetter(int columnNumber)
        {
            StringBuilder letters = new StringBuilder();
            for (int rest = columnNumber; rest > 0; rest = (rest - 1) / 26)
            {
                letters.Insert(0, (char)('A' + (rest - 1) % 26));
            }
            return letters.ToString();
        }

        private static string GetCellText(WorkbookPart workbookPart, Cell cell)
        {
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
            {
                return workbookPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ElementAt(int.Parse(cell.CellValue.Text)).InnerText;
            }
            if (cell.DataType != null && cell.DataType.Value == CellValues.InlineString)
            {
                return cell.InlineString.InnerText;
            }
            return cell.CellValue?.Text ?? string.Empty;
        }
    }
}
