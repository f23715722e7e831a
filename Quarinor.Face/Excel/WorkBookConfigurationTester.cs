/*
 * Tests a field-to-column mapping against a workbook's worksheets and saves the mapping. The
 * worksheets are read once with the Open XML SDK into cached DataTables; the column list,
 * GetNotUsedRemainingColumns and the Test methods all use that cache. RemoveTestCachedData or
 * Dispose release the cache, so a later call reads the file again. Without a workbook,
 * SetAvailableColumns supplies the column names and Test checks against one table built from them.
 * CompulsoryColumns, OptionalColumns and QualityColumns pair each field name with its chosen
 * column, and Test and CreateEQAFile consume those pairs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Quarinor.Face.Excel
{
    /// <summary>
    /// Holds the mapping of a workbook's sheet columns (named by the header in each sheet's first row) to
    /// the requirement fields, tests it against the worksheets and reads them into blocks of rows, one
    /// table per worksheet, keyed "Name$". The mapping is saved beside the workbook in "&lt;workbook&gt;.eqa".
    /// Column names compare ignoring case.
    /// </summary>
    public class WorkBookConfigurationTester : IDisposable
    {
        /// <summary>
        /// Appended to each sheet name to form its table key, so sheet "Reqs" becomes "Reqs$". On
        /// its own it names the single table Test builds when there is no workbook.
        /// </summary>
        private const string WorkSheetSuffix = "$";

        /// <summary>
        /// Null until GetDataCache first reads the workbook or SetDataCache supplies tables;
        /// RemoveTestCachedData disposes the tables and sets it back to null.
        /// </summary>
        private Dictionary<string, DataTable> dataCache;
        /// <summary>
        /// Set only by SetAvailableColumns; while it is null, the column list is computed from the
        /// worksheet tables.
        /// </summary>
        private List<string> availableColumns;

        public WorkBookConfigurationTester()
        {
        }

        public WorkBookConfigurationTester(WorkBook workbook)
        {
            Workbook = workbook;
        }

        public WorkBook Workbook { get; private set; }

        public string WorkbookName
        {
            // Null while no workbook is set; otherwise the file name of its location, without
            // folders.
            get { return Workbook == null ? null : Path.GetFileName(Workbook.Location); }
        }

        // Compulsory columns
        public string CodeColumn { get; set; }
        public string TitleColumn { get; set; }
        public string DescriptionColumn { get; set; }
        public string AuthorColumn { get; set; }
        public string CreationDateColumn { get; set; }
        public string ModificationColumn { get; set; }

        // Optional columns
        public string VersionCounterColumn { get; set; }
        public string ChangeFromBaselineCounterColumn { get; set; }
        public string HierarchyLevelColumn { get; set; }
        public string InTracesCounterColumn { get; set; }
        public string OutTracesCounterColumn { get; set; }
        public string UrlColumn { get; set; }
        public string CustomIdentifierColumn { get; set; }
        public string FilterReqColumn { get; set; }

        // Quality columns: mapped to an existing column, or created when the Create flag is set
        public bool SaveQualityInformation { get; set; }
        public string QualityDateColumn { get; set; }
        public string QualitySummaryColumn { get; set; }
        public string QualityLevelColumn { get; set; }
        public string NumericQualityColumn { get; set; }
        public bool CreateQualityDateColumn { get; set; }
        public bool CreateQualitySummaryColumn { get; set; }
        public bool CreateQualityLevelColumn { get; set; }
        public bool CreateNumericQualityLevelColumn { get; set; }

        /// <summary>
        /// Extra columns chosen for loading besides the mapped fields. May be null, which
        /// GetACopyOfTheSelectedAdditionalColumnsToLoad treats as an empty set.
        /// </summary>
        public HashSet<string> AdditionalAttributesToLoad { get; set; }

        /// <summary>
        /// The header names of all worksheets, each once, in the order first met.
        /// </summary>
        public List<string> AvailableColumns_NoWorksheetName
        {
            get
            {
                // Once SetAvailableColumns has run, this list is returned and no worksheet is
                // read.
                if (availableColumns != null)
                {
                    return availableColumns;
                }
                // Flattens the header names of every table and removes duplicates ignoring case,
                // so "Title" in one sheet and "TITLE" in another count once, under the first
                // spelling met.
                return GetDataCache().Values
                    .SelectMany(table => table.Columns.Cast<DataColumn>().Select(c => c.ColumnName))
                    .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            }
        }

        /// <summary>
        /// Columns given from outside, by type (a ReqIF document has no workbook to read them from).
        /// </summary>
        public void SetAvailableColumns(IDictionary<string, List<string>> columns)
        {
            // A null argument gives an empty list rather than null, so later calls keep using the
            // given columns instead of falling back to the workbook.
            availableColumns = columns == null ? new List<string>()
                : columns.Values.SelectMany(c => c).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>
        /// The worksheets read into tables (one block each), read once from the workbook file.
        /// </summary>
        public Dictionary<string, DataTable> GetDataCache()
        {
            // The first call opens and reads the whole workbook, and Workbook must be set by then.
            // Later calls return the same tables until RemoveTestCachedData clears them.
            if (dataCache == null)
            {
                dataCache = ReadWorkSheets(Workbook.Location);
            }
            return dataCache;
        }

        public void SetDataCache(Dictionary<string, DataTable> cache)
        {
            dataCache = cache;
        }

        public void RemoveTestCachedData()
        {
            if (dataCache != null)
            {
                foreach (DataTable table in dataCache.Values)
                {
                    // Every cached table is disposed before the dictionary is dropped, including
                    // tables passed in through SetDataCache.
                    table.Dispose();
                }
                dataCache = null;
            }
        }

        /// <summary>
        /// Releases the cached tables, but the tester stays usable and reads the workbook again on
        /// the next cache access.
        /// </summary>
        public void Dispose()
        {
            RemoveTestCachedData();
        }

        public WorkBookConfigurationTester Clone()
        {
            // MemberwiseClone copies every field, mapping strings and flags included, so the clone
            // starts with the same configuration.
            var clone = (WorkBookConfigurationTester)MemberwiseClone();
            // The clone gets no cached tables, so disposing one tester does not dispose tables the
            // other holds; the clone reads the workbook itself when needed.
            clone.dataCache = null;
            // Copied into a new set, so adding or removing attributes on the clone leaves the
            // original's selection unchanged.
            clone.AdditionalAttributesToLoad = AdditionalAttributesToLoad == null ? null : new HashSet<string>(AdditionalAttributesToLoad);
            return clone;
        }

        public HashSet<string> GetACopyOfTheSelectedAdditionalColumnsToLoad()
        {
            // Always returns a new set the caller may change; a null selection gives an empty set.
            return AdditionalAttributesToLoad == null ? new HashSet<string>() : new HashSet<string>(AdditionalAttributesToLoad);
        }

        /// <summary>
        /// The columns no field is mapped to and not chosen as additional attributes.
        /// </summary>
        public HashSet<string> GetNotUsedRemainingColumns()
        {
            // Collects the columns in use, ignoring case: the mapped compulsory and optional
            // fields plus the chosen additional attributes.
            var used = new HashSet<string>(MappedColumns().Select(m => m.Value), StringComparer.OrdinalIgnoreCase);
            used.UnionWith(GetACopyOfTheSelectedAdditionalColumnsToLoad());
            // Example: available Code, Title and Notes, with Code and Title mapped and no
            // additional attributes, leaves {Notes}.
            return new HashSet<string>(AvailableColumns_NoWorksheetName.Where(c => !used.Contains(c)));
        }

        /// <summary>
        /// Code and description must be mapped; every mapped compulsory column must be in the worksheet.
        /// </summary>
        public TestResult TestConfigurationCompulsoryColumns()
        {
            // Fails at once when code or description is unmapped; otherwise every non-empty
            // compulsory mapping is checked in each worksheet.
            return Test(CompulsoryColumns(), true);
        }

        public TestResult TestConfigurationOptionalColumns()
        {
            // Does not require code and description, and checks only the optional fields that have
            // a column set.
            return Test(OptionalColumns(), false);
        }

        public TestResult TestConfigurationComplete()
        {
            // Checks the compulsory and optional columns. When SaveQualityInformation is set, it
            // also checks the quality columns that map to existing columns rather than ones to be
            // created.
            return Test(CompulsoryColumns().Concat(OptionalColumns()).Concat(QualityColumns()), true);
        }

        /// <summary>
        /// Null when the workbook file is not found, false when another program holds it open.
        /// </summary>
        public bool? TestIsNotOpened()
        {
            // The existence check comes first because a missing file would otherwise raise
            // FileNotFoundException, an IOException, and be reported as false below.
            if (Workbook == null || !File.Exists(Workbook.Location))
            {
                return null;
            }
            try
            {
                // Opening for read and write with FileShare.None throws an IOException while
                // another process holds the file, which yields false. The stream is closed again
                // at once.
                using (new FileStream(Workbook.Location, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    return true;
                }
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the mapping beside the workbook ("&lt;workbook&gt;.eqa", the elements of a WorkBookConfiguration).
        /// </summary>
        public bool CreateEQAFile()
        {
            try
            {
                // Each non-empty mapping becomes an element named after its field; CodeColumn
                // mapped to "Ref" writes a CodeColumn element with text Ref. GroupBy keeps the
                // first column for a field, so element names stay unique.
                var root = new XElement("WorkBookConfiguration",
                    MappedColumns().Concat(QualityColumns()).Where(m => !string.IsNullOrEmpty(m.Value))
                        .GroupBy(m => m.Key).Select(g => new XElement(g.Key, g.First().Value)));
                // For a workbook at "C:\data\reqs.xlsx" the file written is "C:\data\reqs.eqa",
                // and an existing file is replaced.
                root.Save(Path.ChangeExtension(Workbook.Location, "eqa"));
                return true;
            }
            catch (IOException)
            {
                // Both I/O and permission failures end in false instead of an exception.
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Lazily yields each compulsory field name with its mapped column, empty mappings
        /// included; callers filter those out.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> CompulsoryColumns()
        {
            yield return Field("CodeColumn", CodeColumn);
            yield return Field("TitleColumn", TitleColumn);
            yield return Field("DescriptionColumn", DescriptionColumn);
            yield return Field("AuthorColumn", AuthorColumn);
            yield return Field("CreationDateColumn", CreationDateColumn);
            yield return Field("ModificationColumn", ModificationColumn);
        }

        private IEnumerable<KeyValuePair<string, string>> OptionalColumns()
        {
            yield return Field("VersionCounterColumn", VersionCounterColumn);
            yield return Field("ChangeFromBaselineCounterColumn", ChangeFromBaselineCounterColumn);
            yield return Field("HierarchyLevelColumn", HierarchyLevelColumn);
            yield return Field("InTracesCounterColumn", InTracesCounterColumn);
            yield return Field("OutTracesCounterColumn", OutTracesCounterColumn);
            yield return Field("UrlColumn", UrlColumn);
            yield return Field("CustomIdentifierColumn", CustomIdentifierColumn);
            yield return Field("FilterReqColumn", FilterReqColumn);
        }

        private IEnumerable<KeyValuePair<string, string>> QualityColumns()
        {
            // When quality information is not saved, no quality field is yielded at all. Each
            // Create flag removes its field, so that field is neither tested nor written to the
            // file.
            if (!SaveQualityInformation)
            {
                yield break;
            }
            if (!CreateQualityDateColumn) yield return Field("QualityDateColumn", QualityDateColumn);
            if (!CreateQualitySummaryColumn) yield return Field("QualitySummaryColumn", QualitySummaryColumn);
            if (!CreateQualityLevelColumn) yield return Field("QualityLevelColumn", QualityLevelColumn);
            if (!CreateNumericQualityLevelColumn) yield return Field("NumericQualityColumn", NumericQualityColumn);
        }

        private IEnumerable<KeyValuePair<string, string>> MappedColumns()
        {
            // Only compulsory and optional fields with a column set; this feeds both the saved
            // file and the unused-columns list.
            return CompulsoryColumns().Concat(OptionalColumns()).Where(m => !string.IsNullOrEmpty(m.Value));
        }

        private static KeyValuePair<string, string> Field(string name, string column)
        {
            return new KeyValuePair<string, string>(name, column);
        }

        private TestResult Test(IEnumerable<KeyValuePair<string, string>> fields, bool codeAndDescriptionRequired)
        {
            var result = new TestResult();
            // Unmapped fields are dropped, so a field left empty is never reported as missing.
            var mapped = fields.Where(f => !string.IsNullOrEmpty(f.Value)).ToList();
            // Checked before any file is read, so an incomplete mapping fails without opening the
            // workbook.
            if (codeAndDescriptionRequired && (string.IsNullOrEmpty(CodeColumn) || string.IsNullOrEmpty(DescriptionColumn)))
            {
                result.SetFailedWorkBook("The code and description columns must be mapped.");
                return result;
            }

            Dictionary<string, DataTable> sheets;
            if (Workbook == null)
            {
                // No workbook to read (a ReqIF document): the columns given stand for one worksheet.
                var table = new DataTable(WorkSheetSuffix);
                // Built from AvailableColumns_NoWorksheetName, which returns the list from
                // SetAvailableColumns; that call must come before testing without a workbook.
                foreach (var column in AvailableColumns_NoWorksheetName)
                {
                    table.Columns.Add(column);
                }
                sheets = new Dictionary<string, DataTable> { { WorkSheetSuffix, table } };
            }
            else
            {
                try
                {
                    // Failures reading the file or its package format become a workbook failure
                    // carrying the exception's message.
                    sheets = GetDataCache();
                }
                catch (Exception ex) when (ex is IOException || ex is DocumentFormat.OpenXml.Packaging.OpenXmlPackageException || ex is InvalidDataException)
                {
                    result.SetFailedWorkBook(ex.Message);
                    return result;
                }
            }

            foreach (var sheet in sheets)
            {
                // Every mapped column must appear in every worksheet; a missing column fails only
                // that sheet, while the others can still succeed.
                var missing = mapped.Where(f => !sheet.Value.Columns.Contains(f.Value)).ToList();
                if (missing.Count == 0)
                {
                    result.AddSuccessfulWorkSheet(sheet.Key);
                }
                else
                {
                    // All missing columns of a sheet go into one message, one line each, such as
                    // "Column 'Ref' (CodeColumn) not found.".
                    result.AddFailedWorkSheet(sheet.Key, string.Join(Environment.NewLine,
                        missing.Select(f => string.Format("Column '{0}' ({1}) not found.", f.Value, f.Key))));
                }
            }
            return result;
        }

        /// <summary>
        /// Each worksheet as a table: the first row's cells name the columns, the following rows are the
        /// rows (empty rows skipped).
        /// </summary>
        private static Dictionary<string, DataTable> ReadWorkSheets(string fileName)
        {
            // Table names compare ignoring case, so sheets whose names differ only in case share
            // one key and the later sheet replaces the earlier.
            var tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
            // Opened read-only; the package is closed when the block ends, after all cell values
            // have been copied into the tables.
            using (var document = SpreadsheetDocument.Open(fileName, false))
            {
                WorkbookPart workbookPart = document.WorkbookPart;
                // Null when the workbook holds no shared strings; CellText then returns a
                // shared-string cell's raw stored value.
                SharedStringTable sharedStrings = workbookPart.SharedStringTablePart?.SharedStringTable;
                foreach (Sheet sheet in workbookPart.Workbook.Sheets.Elements<Sheet>())
                {
                    var table = new DataTable(sheet.Name + WorkSheetSuffix);
                    var worksheetPart = (WorksheetPart)workbookPart.GetPartById(sheet.Id);
                    var headers = new Dictionary<string, DataColumn>();
                    // The first row element found in the sheet is taken as the header row,
                    // whatever its row number; if its cells are blank, the table gets no columns.
                    bool headerRow = true;
                    foreach (Row row in worksheetPart.Worksheet.Descendants<Row>())
                    {
                        // Cells are keyed by their column letters ("C7" gives "C"), so each value
                        // lands under the header of the same column even when blank cells in
                        // between are not stored.
                        var values = row.Elements<Cell>().ToDictionary(c => ColumnLetters(c.CellReference), c => CellText(c, sharedStrings));
                        if (headerRow)
                        {
                            // Blank headers and repeats of an existing column name are skipped, so
                            // the cells under them are dropped from every row.
                            foreach (var value in values.Where(v => !string.IsNullOrWhiteSpace(v.Value) && !table.Columns.Contains(v.Value)))
                            {
                                headers[value.Key] = table.Columns.Add(value.Value);
                            }
                            headerRow = false;
                            continue;
                        }
                        // A row whose stored cells are all empty is skipped, and so is a row with
                        // no stored cells.
                        if (values.Values.All(string.IsNullOrEmpty))
                        {
                            continue;
                        }
                        DataRow dataRow = table.NewRow();
                        // Only cells under a named header are copied; the row's other columns stay
                        // DBNull.
                        foreach (var value in values.Where(v => headers.ContainsKey(v.Key)))
                        {
                            dataRow[headers[value.Key]] = value.Value;
                        }
                        table.Rows.Add(dataRow);
                    }
                    tables[table.TableName] = table;
                }
            }
            return tables;
        }

        private static string ColumnLetters(string cellReference)
        {
            // Keeps the leading letters of the reference, so "AB12" gives "AB"; a null reference
            // gives an empty key.
            return new string((cellReference ?? string.Empty).TakeWhile(char.IsLetter).ToArray());
        }

        private static string CellText(Cell cell, SharedStringTable sharedStrings)
        {
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString && sharedStrings != null)
            {
                // A shared-string cell stores an index into the shared string table. ElementAt
                // walks to that entry, and its inner text, across all runs, is the value.
                return sharedStrings.ElementAt(int.Parse(cell.CellValue.Text)).InnerText;
            }
            if (cell.DataType != null && cell.DataType.Value == CellValues.InlineString)
            {
                return cell.InlineString?.InnerText ?? string.Empty;
            }
            // Numbers, dates and booleans come back as their stored text rather than as displayed;
            // a cell without a value gives an empty string.
            return cell.CellValue?.Text ?? string.Empty;
        }
    }
}
