using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cake.DomainReuser.Domain.Terminology.ExcelImports;
using Cake.Engine;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Cake.DomainReuser.Domain.Terminology.ExcelImport
{
    /// <summary>
    /// Imports the terms' attributes (ACC metadata) from an Excel book: on the first sheet, under a header row, each
    /// row gives a term, an attribute and the attribute's values (one a cell). The term must exist; the attribute
    /// and the values are made terms when missing; each value is added to the term's attribute once
    /// (TotalImportedAttributes1 counts them). Rows that cannot be imported and values already there go to
    /// ErrorsAndWarnings (column Errors). OK imports and closes with true.
    /// </summary>
    public class ExcelAttributeImportWindow : ExcelFileImportWindow
    {
        public ExcelAttributeImportWindow()
            : base("Import attributes from Excel", "Excel (*.xlsx)|*.xlsx")
        {
        }

        public int TotalImportedAttributes1 { get; private set; }

        public DataTable ErrorsAndWarnings { get; private set; }

        protected override void ImportFile(string path)
        {
            ErrorsAndWarnings = new DataTable("ErrorsAndWarnings");
            ErrorsAndWarnings.Columns.Add("Errors", typeof(string));
            TotalImportedAttributes1 = 0;
            CAKEEngine engine = dataStore.Engine;
            int rowNumber = 1;
            foreach (List<string> cells in ReadRows(path).Skip(1))
            {
                rowNumber++;
                List<string> texts = cells.Select(c => (c ?? string.Empty).Trim()).ToList();
                if (texts.Count < 3 || texts.Take(2).Any(t => t.Length == 0))
                {
                    ErrorsAndWarnings.Rows.Add(string.Format("Row {0}: a term, an attribute and a value are needed.", rowNumber));
                    continue;
                }
                Term term = engine.Term(texts[0], false, false).Values.FirstOrDefault();
                if (term == null)
                {
                    ErrorsAndWarnings.Rows.Add(string.Format("Row {0}: the term {1} does not exist.", rowNumber, texts[0]));
                    continue;
                }
                Term attribute = engine.GetLoadOrCreateTerm(texts[1], engine.NounType, term.Language, null);
                RSHP rshp = dataStore.Vocabulary.ACC_GetOrCreateMetadataRshp(term, attribute, true).First();
                foreach (string valueText in texts.Skip(2).Where(t => t.Length > 0))
                {
                    Term value = engine.GetLoadOrCreateTerm(valueText, engine.NounType, term.Language, null);
                    if (dataStore.Vocabulary.ACC_RshpAlreadyContainsTermAsValue(rshp, value))
                    {
                        ErrorsAndWarnings.Rows.Add(string.Format("Row {0}: {1} already has the value {2} for {3}.", rowNumber, texts[0], valueText, texts[1]));
                        continue;
                    }
                    dataStore.Vocabulary.ACC_AppendTermAsValue(rshp, value);
                    TotalImportedAttributes1++;
                }
            }
        }

        /// <summary>
        /// The first sheet's rows, each as its cells' texts in column order (empty cells as empty texts).
        /// </summary>
        private static IEnumerable<List<string>> ReadRows(string path)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
            {
                WorkbookPart workbookPart = document.WorkbookPart;
                Sheet sheet = workbookPart.Workbook.Sheets.Elements<Sheet>().First();
                WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(sheet.Id);
                List<List<string>> rows = new List<List<string>>();
                foreach (Row row in worksheetPart.Worksheet.Descendants<Row>())
                {
                    List<string> cells = new List<string>();
                    foreach (Cell cell in row.Elements<Cell>())
                    {
                        int column = ColumnIndex(cell.CellReference);
                        while (cells.Count < column)
                        {
                            cells.Add(string.Empty);
                        }
                        cells.Add(CellText(workbookPart, cell));
                    }
                    rows.Add(cells);
                }
                return rows;
            }
        }

        private static int ColumnIndex(string cellReference)
        {
            int index = 0;
            foreach (char c in (cellReference ?? "A").TakeWhile(char.IsLetter))
            {
                index = index * 26 + (char.ToUpperInvariant(c) - 'A' + 1);
            }
            return index - 1;
        }

        private static string CellText(WorkbookPart workbookPart, Cell cell)
        {
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString && workbookPart.SharedStringTablePart != null)
            {
                return workbookPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ElementAt(int.Parse(cell.CellValue.Text)).InnerText;
            }
            if (cell.DataType != null && cell.DataType.Value == CellValues.InlineString)
            {
                return cell.InlineString != null ? cell.InlineString.InnerText : string.Empty;
            }
            return cell.CellValue != null ? cell.CellValue.Text : string.Empty;
        }
    }
}
