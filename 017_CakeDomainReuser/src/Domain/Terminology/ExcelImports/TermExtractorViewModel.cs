using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Cake.DomainReuser.Domain.Terminology.ExcelImports
{
    /// <summary>
    /// What the Excel term import is set to: the workbook read (a table per sheet, its first row the column names), the
    /// sheet, the columns (or fixed values) each term field comes from, and the window's commands. Each "column or fixed
    /// value" choice keeps the value of the other choice, given back when the choice is switched back.
    /// </summary>
    public class TermExtractorViewModel : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when another workbook or sheet is read (the columns to pick from changed).
        /// </summary>
        public event RoutedEventHandler ExcelInformationUpdated;

        public DataStore dataStore { get; set; }

        /// <summary>
        /// The workbook: setting it reads it (no workbook for an empty path) and chooses its first sheet.
        /// </summary>
        public string FilePath
        {
            get { return Get<string>(); }
            set
            {
                Set(value);
                ExcelDataSet = string.IsNullOrWhiteSpace(value) ? null : ReadWorkbook(value);
                ActiveSheet = ExcelDataSet != null && ExcelDataSet.Tables.Count > 0 ? ExcelDataSet.Tables[0].TableName : null;
            }
        }

        public DataSet ExcelDataSet { get { return Get<DataSet>(); } private set { Set(value); } }

        public string ActiveSheet
        {
            get { return Get<string>(); }
            set
            {
                Set(value);
                ExcelInformationUpdated?.Invoke(this, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// The column names of the chosen sheet.
        /// </summary>
        public List<string> ListColumns
        {
            get
            {
                if (ExcelDataSet == null || ActiveSheet == null || !ExcelDataSet.Tables.Contains(ActiveSheet))
                {
                    return new List<string>();
                }
                return ExcelDataSet.Tables[ActiveSheet].Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToList();
            }
        }

        public string term { get { return Get<string>(); } set { Set(value); } }
        public string termTag { get { return Get<string>(); } set { Set(value); } }
        public string termTagCache { get; set; }
        public string termTagCache2 { get; set; }
        public bool IsExcelColumnTermTag
        {
            get { return Get<bool>(); }
            set { termTag = Switch(value, termTag, v => termTagCache = v, v => termTagCache2 = v, () => termTagCache, () => termTagCache2); }
        }

        public string Cluster { get { return Get<string>(); } set { Set(value); } }
        public string ClusterCache { get; set; }
        public string ClusterCache2 { get; set; }
        public bool IsExcelColumn
        {
            get { return Get<bool>(); }
            set { Cluster = Switch(value, Cluster, v => ClusterCache = v, v => ClusterCache2 = v, () => ClusterCache, () => ClusterCache2); }
        }

        public bool NoClusterAdvanced_1_DoNotCreateTerm { get { return Get<bool>(); } set { Set(value); } }
        public bool NoClusterAdvanced_2_CreateTerm { get { return Get<bool>(); } set { Set(value); } }
        public bool NoClusterAdvanced_3_CreateClusterAsRoot { get { return Get<bool>(); } set { Set(value); } }
        public bool NoClusterAdvanced_4_CreateClusterAsChild { get { return Get<bool>(); } set { Set(value); } }
        public SemanticItem NoClusterAdvanced_4_ParentCluster { get { return Get<SemanticItem>(); } set { Set(value); } }

        public string ScopeNote { get { return Get<string>(); } set { Set(value); } }
        public string HistoryNote { get { return Get<string>(); } set { Set(value); } }
        public string Source { get { return Get<string>(); } set { Set(value); } }
        public string ClassificationCode { get { return Get<string>(); } set { Set(value); } }
        public string DocumentumCode { get { return Get<string>(); } set { Set(value); } }
        public string DocumentumAlias { get { return Get<string>(); } set { Set(value); } }
        public string DocumentumShp { get { return Get<string>(); } set { Set(value); } }
        public string Translation1 { get { return Get<string>(); } set { Set(value); } }
        public string Translation2 { get { return Get<string>(); } set { Set(value); } }
        public string Translation3 { get { return Get<string>(); } set { Set(value); } }
        public bool HasExcelPriority { get { return Get<bool>(); } set { Set(value); } }
        public bool ShowProperties { get { return Get<bool>(); } set { Set(value); } }

        public string Key { get { return Get<string>(); } set { Set(value); } }
        public string KeyCache1 { get; set; }
        public string KeyCache2 { get; set; }
        public bool IsFixedExcelColumnKey
        {
            get { return Get<bool>(); }
            set { Key = Switch(value, Key, v => KeyCache1 = v, v => KeyCache2 = v, () => KeyCache1, () => KeyCache2); }
        }

        public string InitialValue { get { return Get<string>(); } set { Set(value); } }
        public string FinalValue { get { return Get<string>(); } set { Set(value); } }

        public string MessurementUnit { get { return Get<string>(); } set { Set(value); } }
        public string MessurementUnitCache { get; set; }
        public string MessurementUnitCache2 { get; set; }
        public bool IsFixedMessurementUnit
        {
            get { return Get<bool>(); }
            set { MessurementUnit = Switch(value, MessurementUnit, v => MessurementUnitCache2 = v, v => MessurementUnitCache = v, () => MessurementUnitCache2, () => MessurementUnitCache); }
        }

        public ICommand SelectFileCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearFileCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectTermCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearTermCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectScopeNoteCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearScopeNoteCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectTermTagCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearTermTagCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectClusterCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearClusterCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectHistoryNoteCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearHistoryNoteCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectSourceCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearSourceCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectClassificationCodeCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearClassificationCodeCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectKeyNoteCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearKeyNoteCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectAliasCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearAliasCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectShpCodeCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearShpCodeCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand OKCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand CancelCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectTranslation1Command { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectTranslation2Command { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectTranslation3Command { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearTranslation1Command { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearTranslation2Command { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearTranslation3Command { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectKeyCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearKeyCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectedValueInitialCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearValueInitialCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectedValueEndCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearSelectedValueEndCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectedValueMessurementUnitCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearSelectedValueMessurementUnitCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand SelectParentClusterCommand { get { return Get<ICommand>(); } set { Set(value); } }
        public ICommand ClearParentClusterCommand { get { return Get<ICommand>(); } set { Set(value); } }

        /// <summary>
        /// Whether the import can run: a sheet of a read workbook, the term's column and the term tag (its column or a
        /// fixed one) chosen, and the parent cluster when new clusters go under one.
        /// </summary>
        public bool IsValid()
        {
            return ExcelDataSet != null && ActiveSheet != null && ExcelDataSet.Tables.Contains(ActiveSheet)
                && !string.IsNullOrWhiteSpace(term) && !string.IsNullOrWhiteSpace(termTag)
                && (!NoClusterAdvanced_4_CreateClusterAsChild || NoClusterAdvanced_4_ParentCluster != null);
        }

        /// <summary>
        /// A workbook as a table per sheet: the first row's cells name the columns, the other rows are the table's rows
        /// (cells as their text).
        /// </summary>
        public static DataSet ReadWorkbook(string filePath)
        {
            DataSet result = new DataSet();
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(filePath, false))
            {
                WorkbookPart workbookPart = document.WorkbookPart;
                foreach (Sheet sheet in workbookPart.Workbook.Sheets.Elements<Sheet>())
                {
                    DataTable table = result.Tables.Add(sheet.Name.Value);
                    Worksheet worksheet = ((WorksheetPart)workbookPart.GetPartById(sheet.Id.Value)).Worksheet;
                    List<int> columns = new List<int>();
                    foreach (Row row in worksheet.GetFirstChild<SheetData>().Elements<Row>())
                    {
                        Dictionary<int, string> cells = row.Elements<Cell>().ToDictionary(cell => ColumnNumber(cell), cell => CellText(workbookPart, cell));
                        if (table.Columns.Count == 0)
                        {
                            foreach (KeyValuePair<int, string> cell in cells.Where(c => !string.IsNullOrWhiteSpace(c.Value) && !table.Columns.Contains(c.Value)))
                            {
                                table.Columns.Add(cell.Value);
                                columns.Add(cell.Key);
                            }
                            continue;
                        }
                        DataRow dataRow = table.NewRow();
                        for (int i = 0; i < columns.Count; i++)
                        {
                            string text;
                            if (cells.TryGetValue(columns[i], out text))
                            {
                                dataRow[i] = text;
                            }
                        }
                        table.Rows.Add(dataRow);
                    }
                }
            }
            return result;
        }

        private static int ColumnNumber(Cell cell)
        {
            return Oslc.Km.Parsers.Excel.TrcExcelProcessor.GetColumnNumber(new string(cell.CellReference.Value.TakeWhile(char.IsLetter).ToArray()));
        }

        private static string CellText(WorkbookPart workbookPart, Cell cell)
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

        /// <summary>
        /// Switches a "column or fixed value" choice: the shown value is kept for the choice left, and the value kept
        /// for the choice taken is shown.
        /// </summary>
        private string Switch(bool value, string shown, System.Action<string> keepTrue, System.Action<string> keepFalse, System.Func<string> keptTrue, System.Func<string> keptFalse, [CallerMemberName] string name = null)
        {
            if (Get<bool>(name) != value)
            {
                (value ? keepFalse : keepTrue)(shown);
                shown = value ? keptTrue() : keptFalse();
            }
            Set(value, name);
            return shown;
        }

        private T Get<T>([CallerMemberName] string name = null)
        {
            object value;
            return values.TryGetValue(name, out value) ? (T)value : default(T);
        }

        private void Set<T>(T value, [CallerMemberName] string name = null)
        {
            values[name] = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
