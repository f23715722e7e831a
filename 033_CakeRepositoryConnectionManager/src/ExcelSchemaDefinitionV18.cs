/*
 * Lets the user map each column of one sheet of an Excel workbook to a parsing role and saves that
 * mapping as the XML of an ExcelDataModel. Init creates the view model, wires its commands and
 * loads the sheet list. When a schema is given, RefreshComponenAfterLoad reads it into
 * viewModel.Data, and FillVisualizationFromParsingStructures turns its Nodes, Property and General
 * rows into rows of visualizationDataTable, the grid source. Without a schema, LoadFromExcelFile
 * builds the grid from the sheet's headers and guesses which column names the artifact. Menu
 * commands change the role code held in each row's Srl cell, and Save and ExportConfigurations
 * call FillParsigStructuresFromVisualization to rebuild the model tables from the grid before
 * writing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using System.Data;
using System.Xml;


using DevExpress.Xpf.Grid;

using Cake.Utilities;

using Microsoft.VisualBasic;
using Microsoft.Win32;

using Oslc.Km.Parsers.Excel;
using System.IO;
using System.Data.SqlClient;
using Cake.Engine;

using Privara.Windows.MVVM.Commands;
using Cake.RepositoryConnectionManager.My;


namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Interaction logic for ExcelSchemaDefinitionV18.xaml
    /// </summary>
    public partial class ExcelSchemaDefinitionV18 : Window
    {

        #region Constructors

        /// <summary>
        /// Created only in Init, so every command, every bound property and GeneratedFilePath need
        /// Init to have run first.
        /// </summary>
        private ExcelSchemaDefinitionV18ViewModel viewModel;

        /// <summary>
        /// Grid source with one row per Excel column: Id (1-based column number), Descripcion
        /// (header text), Srl (role code), Type (artifact type) and UserDescription. Its columns
        /// are added by name alone, so they are string columns and role codes come back as text,
        /// which is why they are read through Conversion.Val.
        /// </summary>
        private DataTable visualizationDataTable;

        /// <summary>
        /// Role codes kept in the Srl cell: 1 names the artifact, 2 marks a property of that
        /// artifact, 3 leaves the column out of parsing.
        /// </summary>
        const int ArtifactNameType = 1;
        const int PropertyType = 2;
        const int NoParsingType = 3;

        /// <summary>
        /// Role code for the column of parent artifacts; while such a row exists, Validate requires
        /// a hierarchical view name.
        /// </summary>
        const int ParentType = 4;

        /// <summary>
        /// Role code for columns saved as components of the DefaultArtifact type.
        /// </summary>
        const int TextualType = 5;

        /// <summary>
        /// Column names of visualizationDataTable; every Rows.Add call passes its values in the
        /// order these are added: Id, Descripcion, Srl, Type, UserDescription.
        /// </summary>
        const string IdFieldName = "Id";

        const string DescriptionFieldName = "Descripcion";

        const string SrlFieldName = "Srl";

        const string TypeFieldName = "Type";

        const string UserDescriptionFieldName = "UserDescription";


        /// <summary>
        /// Extension given to the temporary schema file that Save writes.
        /// </summary>
        const string CustomTemplateExtension = ".sqatplt";

        // Código de la ontología seleccionda en el selector de tipo de artefacto.
        CAKEEngine myEngine;

        /// <summary>
        /// Ontology code passed to AuxiliarRelationshipCreator; it is replaced by the ontology the
        /// user picks there, so the next dialog opens with it.
        /// </summary>
        int? myOntology = null;


        /// <summary>
        /// Operator set as the view model default and written into every property row.
        /// </summary>
        const string BasicOptionOperatorProperty = "=";

        /// <summary>
        /// Value stored in TypeKey of each property row built by AddProperties.
        /// </summary>
        const string TypeOperatorProperty = "1";

        /// <summary>
        /// Type name of textual components; compared case-insensitively when a schema is loaded,
        /// and shown in the grid as an empty Type.
        /// </summary>
        const string DefaultArtifact = "TEXTUAL";

        Cake.Indexer.Indexer indexer;

        /// <summary>
        /// The grid table is created before InitializeComponent, but the view model is not; one of
        /// the Init overloads must follow before the window is used.
        /// </summary>
        public ExcelSchemaDefinitionV18()
        {
            visualizationDataTable = new DataTable();
            this.InitializeComponent();

        }

        #endregion

        #region Public Members

        /// <summary>
        /// Set by Save to the temporary schema path; reading it before Init throws because
        /// viewModel is still null.
        /// </summary>
        public string GeneratedFilePath => viewModel.GeneratedFilePath;

        /// <summary>
        /// This method must be called only in methods with Excel files in local system
        /// </summary>
        /// <param name="logo"></param>
        /// <param name="background"></param>
        /// <param name="excelFilePath"></param>
        /// <param name="projectConfigPath"></param>
        /// <param name="engine"></param>
        /// <param name="codOntology"></param>
        /// <param name="owner"></param>
        public void Init(ImageSource logo, ImageSource background, string excelFilePath, string projectConfigPath, CAKEEngine engine = null, int? codOntology = null, Window owner = null)
        {
            // A new view model on each call, so nothing from an earlier Init survives.
            viewModel = new ExcelSchemaDefinitionV18ViewModel();
            InitInternal();
            Owner = owner;
            quarinorBanner.Init(logo, background);
            // With a schema file present, the workbook path is taken only if that file exists;
            // without a schema, the path is taken as given.
            if (File.Exists(projectConfigPath))
            {
                if (File.Exists(excelFilePath))
                {
                    viewModel.SrlPath = excelFilePath;
                }
                // Sheets are loaded before the schema, so a grid rebuilt from a sheet selection is
                // then replaced by the saved mapping in FillVisualizationFromParsingStructures.
                LoadComboboxSheets();
                RefreshComponenAfterLoad(projectConfigPath);
                FillVisualizationFromParsingStructures();
            }
            else
            {
                viewModel.SrlPath = excelFilePath;
                LoadComboboxSheets();
            }
            // Engine and ontology are read only later, by the dialogs that pick artifact types and
            // the view name.
            myEngine = engine;
            myOntology = codOntology;
        }

        /// <summary>
        /// Same as the path overload, but the schema arrives as bytes and is written to a temporary
        /// file first. The workbook path is set before InitInternal, so its sheet list is loaded
        /// there.
        /// </summary>
        public void Init(ImageSource logo, ImageSource background, string excelFilePath, byte[] projectConfigContent, CAKEEngine engine = null, int? codOntology = null, Window owner = null)
        {
            viewModel = new ExcelSchemaDefinitionV18ViewModel();
            viewModel.SrlPath = excelFilePath;
            quarinorBanner.Init(logo, background);
            Owner = owner;
            InitInternal();
            if (projectConfigContent != null)
            {
                string tempFile = null;
                // If writing fails, RefreshComponenAfterLoad gets null; File.Exists(null) is
                // false, so no schema is read.
                if (Extensions.WriteBytesToTemporalFile(projectConfigContent, ref tempFile))
                {
                    RefreshComponenAfterLoad(tempFile);
                }
                else
                {
                    RefreshComponenAfterLoad(null);
                }

                // Runs whether or not the schema was read, so the grid is rebuilt from whatever
                // tables the view model holds.
                FillVisualizationFromParsingStructures();
            }
            else
            {
                viewModel.SrlPath = excelFilePath;
                LoadComboboxSheets();
            }
            myEngine = engine;
            myOntology = codOntology;

        }


        /// <summary>
        /// Sets the default operator, binds the grid table, maps each view-model command to a
        /// method of this window and makes the view model the DataContext; viewModel must already
        /// be assigned.
        /// </summary>
        private void InitInternal()
        {
            viewModel.PropertyOperator = BasicOptionOperatorProperty;
            viewModel.Columns = visualizationDataTable;
            //Init Commands
            viewModel.SetArtifactCommand = new DelegateCommand<object>((a) => SetArtifactMenu());
            viewModel.SetPropertyCommand = new DelegateCommand<object>((a) => SetPropertyMenu());
            viewModel.SelectAllCommand = new DelegateCommand<object>((a) => SelectAllElements());
            viewModel.SelectNoneCommand = new DelegateCommand<object>((a) => UnSelectAllElements());
            viewModel.RemoveParsinProcessCommand = new DelegateCommand<object>((a) => RemoveParsinProcessMenu());
            viewModel.OpenFileCommand = new DelegateCommand<object>((a) => OpenFileProcedure());
            viewModel.ClearFileCommand = new DelegateCommand<object>((a) => ClearFileProcedure());
            viewModel.AcceptCommand = new DelegateCommand<object>((a) => Save());
            viewModel.CancelCommand = new DelegateCommand<object>((a) => CancelProcedure());
            viewModel.ExportCommand = new DelegateCommand<object>((a) => ExportConfigurations());
            viewModel.SetArtifactTypeCommand = new DelegateCommand<object>(a => SetArtifactType());
            viewModel.SetParentArtifactCommand = new DelegateCommand<object>(a => SetParentType());
            viewModel.SetTextualArtifactCommand = new DelegateCommand<object>(a => SetTextualArtifact());
            viewModel.SearchRSHPTypeCommand = new DelegateCommand<object>(a => SearchRSHPTypeFromEngine());
            viewModel.CancelSearchRSHPTypeCommand = new DelegateCommand<object>(a => CleanRSHPTypeSelection());

            //Init DataContext
            this.DataContext = viewModel;


            // Does nothing while SrlPath is empty, as in the path overload, which sets the path
            // only afterwards.
            LoadComboboxSheets();


        }

        #endregion

        #region Procedures

        /// <summary>
        /// Gets a file from local systems with the excel file configuration.
        /// </summary>
        private void OpenFileProcedure()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = My.Resources.ExcelSchemaDefinitionV18Resources.FileDialogExcelFilter;
            if (dialog.ShowDialog(this) == true)
            {
                // The old model tables are emptied before the new workbook's sheets are listed, so
                // earlier mappings do not carry over.
                viewModel.SrlPath = dialog.FileName;
                ClearViewModelStructures();
                LoadComboboxSheets();
            }
        }

        private void ClearFileProcedure()
        {
            // Only the path is cleared; the grid, the model tables and the sheet list keep their
            // contents.
            viewModel.SrlPath = string.Empty;
        }


        /// <summary>
        /// Load the comboBox with the corresponding Excel sheets. If the viewModel specifies no filepath the list is left as it is. 
        /// </summary>
        private void LoadComboboxSheets()
        {
            List<string> brwList;
            //We charge the sheets before to load any path
            if(!string.IsNullOrEmpty(viewModel.SrlPath))
            {
                // Items are replaced only when the workbook yields at least one sheet; a null or
                // empty result leaves the previous list. The first sheet is then selected.
                brwList = TrcExcelProcessor.GetListOfSheets(viewModel.SrlPath);
                if (brwList != null && brwList.Count > 0)
                { cbxSheets.Items.Clear(); foreach (string s in brwList) { cbxSheets.Items.Add(s); }; cbxSheets.SelectedIndex = 0; };
            }

        }

        /// <summary>
        /// Rebuilds the grid from the headers of the selected sheet and discards any roles set so
        /// far. The first header containing description, text or name (any case) becomes the
        /// artifact-name column, with that header as its type; every other column becomes a
        /// property. Any exception shows a generic warning and is logged.
        /// </summary>
        private void LoadFromExcelFile()
        {
            try
            {

                if (visualizationDataTable != null)
                {

                    // The five columns are added only once; later calls reuse them.
                    if (visualizationDataTable.Columns.Count == 0)
                    {
                        visualizationDataTable.Columns.Add(IdFieldName);

                        visualizationDataTable.Columns.Add(DescriptionFieldName);

                        visualizationDataTable.Columns.Add(SrlFieldName);

                        visualizationDataTable.Columns.Add(TypeFieldName);

                        visualizationDataTable.Columns.Add(UserDescriptionFieldName);
                    }
                    if (!string.IsNullOrEmpty(viewModel.SrlPath))
                    {
                        //We eliminate previus configurations
                        visualizationDataTable.Rows.Clear();
                        //We fill the configuration

                        int myColumnCounter = 1;
                        // Guards that only the first matching header is made the artifact column.
                        bool firstArtifactColumn = false;
                        List<String> myColumns = null;

                        myColumns = TrcExcelProcessor.GetListOfColumns(viewModel.SrlPath, viewModel.SelectedSheet);

                        string tempUserDesc = string.Empty;

                        foreach (string mycol in myColumns)
                        {
                            // Example: headers ID, Name, Owner give rows 1 ID property, 2 Name
                            // artifact, 3 Owner property, and their UserDescription texts are
                            // built with the letters A, B and C.
                            tempUserDesc = string.Format(My.Resources.ExcelSchemaDefinitionV18Resources.COLUMNEXCELCUSTOM, mycol, GetExcelColumnName(myColumnCounter));

                            if (!firstArtifactColumn)
                            {
                                if (mycol.ToLower().Contains("description") || mycol.ToLower().Contains("text") || mycol.ToLower().Contains("name"))
                                {
                                    visualizationDataTable.Rows.Add(myColumnCounter, mycol, ArtifactNameType, mycol, tempUserDesc);
                                    firstArtifactColumn = true;
                                    myColumnCounter++;
                                    continue;
                                }
                            }
                            visualizationDataTable.Rows.Add(myColumnCounter, mycol, PropertyType, null, tempUserDesc);
                            myColumnCounter++;
                        }


                        // No header matched, so the first column becomes the artifact name, using
                        // its header as the type.
                        if (!firstArtifactColumn && visualizationDataTable.Rows.Count > 0)
                        {
                            visualizationDataTable.Rows[0][SrlFieldName] = ArtifactNameType;
                            visualizationDataTable.Rows[0][TypeFieldName] = visualizationDataTable.Rows[0][DescriptionFieldName];
                        }
                    }
                }
                CheckConfiguration();


            }
            catch (Exception ex)
            {
                MessageBox.Show(My.Resources.AuxiliarRelationshipCreatorResources.EXCEPTION_GENERIC_MESSAGE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                LogV15.GetInstance().WriteException(ex);
            }
        }


        /// <summary>
        /// Rebuilds the Nodes, Property and General tables of viewModel.Data from the grid roles.
        /// Two passes are needed because properties must know the artifact column letter, which the
        /// first pass finds; when several rows carry role 1, the last one wins.
        /// </summary>
        private void FillParsigStructuresFromVisualization()
        {
            int mySrlCounter = 1;
            int myPropTypeCounter = 1;
            string myArtifactColumn = "";
            string myParentColunmArtifact = "";
            bool existsParentArtifact = false;
            string myMergeEqualArtifacts;

            // An empty grid leaves the model tables untouched.
            if (visualizationDataTable != null && visualizationDataTable.Rows.Count > 0)
            {
                ClearInfo();
                mySrlCounter = 1;
                myPropTypeCounter = 1;
                myArtifactColumn = string.Empty;
                myParentColunmArtifact = string.Empty;
                existsParentArtifact = false;
                // Stored as text: True or False from the check box, or false when it is
                // indeterminate.
                myMergeEqualArtifacts = (ChckMergeArtifacts.IsChecked == null) ? "false" : ChckMergeArtifacts.IsChecked.ToString();
                foreach (DataRow item in visualizationDataTable.Rows)
                {

                    if (Conversion.Val(item[SrlFieldName]) == ArtifactNameType)
                    {
                        // Id holds the 1-based column number, turned into letters such as 1 to A
                        // or 28 to AB.
                        myArtifactColumn = GetExcelColumnName(Convert.ToInt32(Conversion.Val(item[IdFieldName])));
                    }
                    //Search the parent column artifact name
                    if (Conversion.Val(item[SrlFieldName]) == ParentType)
                    {
                        myParentColunmArtifact = GetExcelColumnName(Convert.ToInt32(Conversion.Val(item[IdFieldName])));
                        // Each parent row adds a General row with the hierarchical view name, its
                        // Type and the sheet chosen in the combo box.
                        AddGeneral(myParentColunmArtifact, myMergeEqualArtifacts, viewModel.HierarchicalViewName, item[TypeFieldName]?.ToString(), cbxSheets.SelectedItem?.ToString());
                        existsParentArtifact = true;
                    }
                }
                foreach (DataRow item in visualizationDataTable.Rows)
                {
                    if (Conversion.Val(item[SrlFieldName]) == ArtifactNameType)
                    {
                        // Component numbers run from 1 across artifact-name and textual rows
                        // together, in grid order; an artifact in row 2 and a textual column in
                        // row 4 become components 1 and 2.
                        AddComponent(GetExcelColumnName(Convert.ToInt32(Conversion.Val(item[IdFieldName]))), item[TypeFieldName]?.ToString(), mySrlCounter);
                        mySrlCounter++;

                    }
                    //IF the SRL type is textual
                    if (Conversion.Val(item[SrlFieldName]) == TextualType)
                    {
                        // Textual columns are saved under the DefaultArtifact type whatever their
                        // Type cell holds.
                        AddComponent(GetExcelColumnName(Convert.ToInt32(Conversion.Val(item[IdFieldName]))), DefaultArtifact, mySrlCounter);
                        mySrlCounter++;

                    }

                    // Properties are recorded only when an artifact column exists, and all of them
                    // attach to that one column.
                    if (!String.IsNullOrEmpty(myArtifactColumn) && Conversion.Val(item[SrlFieldName]) == PropertyType)
                    {
                        // The header text becomes the property key and the property's own column
                        // letter its value.
                        AddProperties(myArtifactColumn, item[DescriptionFieldName]?.ToString(), GetExcelColumnName(Convert.ToInt32(Conversion.Val(item[IdFieldName]))), myPropTypeCounter);
                        myPropTypeCounter++;
                    }
                }

                // With no parent column, a single General row still keeps the merge flag and the
                // sheet, with empty parent fields.
                if (!existsParentArtifact)
                {
                    AddGeneral(string.Empty, myMergeEqualArtifacts, string.Empty, string.Empty, viewModel.SelectedSheet);
                }

            }
        }

        /// <summary>
        /// Appends a Nodes row holding a column letter, an artifact type and a running number. When
        /// the view model has no Components table yet, the model's Nodes table is used and then
        /// assigned to it. No duplicate check is made.
        /// </summary>
        public void AddComponent(string columnName, string srlName, int componentIndex)
        {
            ExcelDataModel.NodesDataTable TempTable = viewModel.Components;
            if (TempTable == null)
            {
                TempTable = viewModel.Data.Nodes;
            }
            ExcelDataModel.NodesRow TempRow = (ExcelDataModel.NodesRow)TempTable.NewRow();
            TempRow.Column = columnName;
            TempRow.Type = srlName;
            TempRow.Number = componentIndex;
            TempTable.AddNodesRow(TempRow);
            viewModel.Components = TempTable;

        }

        /// <summary>
        /// Despite the parameter names, propertyKey is the header text and srlName the property's
        /// column letter, stored in Key and Value, while artifactColumn goes to Column. A row is
        /// skipped when the same Key and Value already exist, and also when another row already has
        /// this Key under the same artifact column.
        /// </summary>
        private void AddProperties(string artifactColumn, string propertyKey, string srlName, int componentIndex)
        {
            ExcelDataModel.PropertyDataTable TempTable = viewModel.Properties;
            if (TempTable == null)
            {
                TempTable = viewModel.Data._Property;
            }
            //Buscamos si existe la propiedad en dicha columna.
            ExcelDataModel.PropertyRow TempRow = (ExcelDataModel.PropertyRow)TempTable.NewRow();
            TempRow.Column = artifactColumn;
            TempRow.Key = propertyKey;
            TempRow.TypeKey = TypeOperatorProperty;
            TempRow._Operator = BasicOptionOperatorProperty;
            TempRow.Value = srlName;

            //We verify if a row has the same configuration before add them
            var tempAlreadyPropertyRow = TempTable.Where(D => D.Key == TempRow.Key && D.Value == TempRow.Value);
            // First check: an identical Key and Value means the property is already recorded.
            if (tempAlreadyPropertyRow.Select(D => D).Count() <= 0)
            {
                //If there is not repeated info we wait to verify if the user has another propery with same column and other prop value
                var tempHavingOtherPropertyForColumn = TempTable.Where(D => D.Key == TempRow.Key && D.Column == TempRow.Column);
                // Second check: a header Owner in C and again in F under artifact column A adds
                // only the C row.
                if (tempHavingOtherPropertyForColumn.Select(D => D).Count() == 0)
                {
                    TempTable.AddPropertyRow(TempRow);
                }
                // Assigned whenever the first check passes, even if the second one added nothing.
                viewModel.Properties = TempTable;
            }


        }

        /// <summary>
        /// Add general info
        /// </summary>
        /// <param name="myParentColumnArtifact">Artifact column</param>
        /// <param name="myMergeEqualArtifacts">Indicator. Merge artifacts with same type.</param>
        /// <param name="myHierarchicalViewName">Indicator of hierarchical structure.</param>
        /// <param name="type">Type of artifact that it will use as root of the full Hierarchy structure.</param>
        /// <param name="sheet">Selected SheetName</param>
        private void AddGeneral(string myParentColumnArtifact, string myMergeEqualArtifacts, string myHierarchicalViewName, string type, string sheet)
        {
            ExcelDataModel.GeneralDataTable TempTable = viewModel.General;
            if (TempTable == null)
            {
                TempTable = viewModel.Data.General;
            }
            ExcelDataModel.GeneralRow TempRow = (ExcelDataModel.GeneralRow)TempTable.NewRow();
            TempRow.ParentColumnArtifact = myParentColumnArtifact;
            TempRow.MergeEqualArtifacts = myMergeEqualArtifacts;
            TempRow.HierarchicalViewName = myHierarchicalViewName;
            TempRow.ParentColumnArtifactType = type;
            TempRow.SheetName = sheet;
            //We dont allow same column artifact
            var tempAlreadyGeneralRow = TempTable.Where(D => string.Compare(D.ParentColumnArtifact, myParentColumnArtifact, true) == 0);

            if (tempAlreadyGeneralRow.Select(D => D).Count() == 0)
            {
                //Save
                TempTable.AddGeneralRow(TempRow);
            }

            // Assigned even when no row was added, so the view model gets the model table when it
            // had none.
            viewModel.General = TempTable;
        }

        /// <summary>
        /// This method refreshes the general info of the component.
        /// </summary>
        /// <param name="filename"></param>
        private bool RefreshComponenAfterLoad(string filename)
        {
            // Returns true only when the file exists, reads without error and yields at least one
            // Nodes row; the callers shown ignore the result. A read error warns the user and is
            // logged.
            bool result = false;
            if (File.Exists(filename))
            {
                try
                {
                    // The four model tables are emptied first so that ReadXml replaces their
                    // content instead of adding to it.
                    viewModel.Data._Property.Rows.Clear();
                    viewModel.Data.Nodes.Rows.Clear();
                    viewModel.Data.Relation.Rows.Clear();
                    viewModel.Data.General.Rows.Clear();
                    // DTDs are rejected and no external resources are resolved while reading the
                    // schema.
                    using (XmlReader reader = XmlReader.Create(filename, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                    {
                        viewModel.Data.ReadXml(reader);
                    }
                    // The view model's tables are pointed at the loaded ones only when components
                    // were found; otherwise they keep their earlier references.
                    if (viewModel.Data.Nodes?.Rows.Count > 0)
                    {
                        viewModel.Properties = viewModel.Data._Property;
                        viewModel.Components = viewModel.Data.Nodes;
                        viewModel.Relations = viewModel.Data.Relation;
                        viewModel.General = viewModel.Data.General;
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    MessageBox.Show(this, My.Resources.ExcelSchemaDefinitionV18Resources.MessageUnSuccessLoad, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the grid from the model tables: each component, property and parent column
        /// becomes a row keyed by its 1-based column number, and every workbook column not covered
        /// is added with role 3. Header text comes from the workbook when the column is known, else
        /// from the stored type or key. General rows also restore the view name, the sheet and the
        /// merge check box.
        /// </summary>
        private void FillVisualizationFromParsingStructures()
        {

            if (visualizationDataTable != null)
            {

                if (visualizationDataTable.Columns.Count == 0)
                {
                    visualizationDataTable.Columns.Add(IdFieldName);

                    visualizationDataTable.Columns.Add(DescriptionFieldName);

                    visualizationDataTable.Columns.Add(SrlFieldName);

                    visualizationDataTable.Columns.Add(TypeFieldName);

                    visualizationDataTable.Columns.Add(UserDescriptionFieldName);
                }

                List<String> myColumns = null;
                // Without a readable workbook the header map stays empty and each description
                // falls back to stored values.
                if (!string.IsNullOrEmpty(viewModel.SrlPath) && File.Exists(viewModel.SrlPath))
                {
                    myColumns = TrcExcelProcessor.GetListOfColumns(viewModel.SrlPath);
                }
                else
                {
                    myColumns = new List<string>();
                }

                //We save a copy of the original column values
                Dictionary<int, string> origInfoMemory = new Dictionary<int, string>();
                // Maps 1-based column numbers to header text, for example 1 to ID and 2 to Name.
                int myIndexCounter = 1;
                foreach (string item in myColumns)
                {
                    origInfoMemory.Add(myIndexCounter, item);
                    myIndexCounter++;
                }

                //We eliminate previus configurations
                visualizationDataTable.Rows.Clear();
                //We fill the configuration
                HashSet<Tuple<int, string, int, string>> visualizationData = new HashSet<Tuple<int, string, int, string>>();
                // visualizationData drops identical tuples only, so one column can still appear
                // twice with different roles and give two grid rows. TryGetValue resets
                // tempInfoMemory to null on a miss, so reusing it across loops carries nothing
                // over.
                string tempInfoMemory = string.Empty;

                if (viewModel.Components != null)
                {
                    foreach (var item in viewModel.Components)
                    {
                        // GetColumnNumber plus one is matched against the 1-based keys of
                        // origInfoMemory.
                        origInfoMemory.TryGetValue(TrcExcelProcessor.GetColumnNumber(item.Column) + 1, out tempInfoMemory);
                        //we charge the default type
                        if (string.Compare(item.Type, DefaultArtifact, true) == 0)
                        {
                            // Components typed TEXTUAL become role 5 rows; all others become role
                            // 1 rows that keep their type.
                            if (!string.IsNullOrEmpty(tempInfoMemory))
                            {
                                visualizationData.Add(new Tuple<int, string, int, string>(TrcExcelProcessor.GetColumnNumber(item.Column) + 1, tempInfoMemory, TextualType, item.Type));
                            }
                            else
                            {
                                visualizationData.Add(new Tuple<int, string, int, string>(TrcExcelProcessor.GetColumnNumber(item.Column) + 1, item.Type, TextualType, item.Type));
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(tempInfoMemory))
                            {
                                visualizationData.Add(new Tuple<int, string, int, string>(TrcExcelProcessor.GetColumnNumber(item.Column) + 1, tempInfoMemory, ArtifactNameType, item.Type));
                            }
                            else
                            {
                                visualizationData.Add(new Tuple<int, string, int, string>(TrcExcelProcessor.GetColumnNumber(item.Column) + 1, item.Type, ArtifactNameType, item.Type));
                            }

                        }
                    }
                }
                if (viewModel.Properties != null)
                {
                    foreach (var item in viewModel.Properties)
                    {
                        // A property's own column is in Value; Column holds its artifact column.
                        origInfoMemory.TryGetValue(TrcExcelProcessor.GetColumnNumber(item.Value) + 1, out tempInfoMemory);
                        if (!String.IsNullOrEmpty(tempInfoMemory))
                        {
                            visualizationData.Add(new Tuple<int, string, int, string>(TrcExcelProcessor.GetColumnNumber(item.Value) + 1, tempInfoMemory, PropertyType, string.Empty));
                        }
                        else
                        {
                            visualizationData.Add(new Tuple<int, string, int, string>(TrcExcelProcessor.GetColumnNumber(item.Value) + 1, item.Key, PropertyType, string.Empty));
                        }

                    }
                }

                if (viewModel.General != null)
                {
                    // When several General rows exist, the last one's view name, sheet and merge
                    // flag win.
                    bool myMergeParentImpar = true;
                    foreach (var item in viewModel.General)
                    {
                        if (!item.IsHierarchicalViewNameNull())
                        {
                            viewModel.HierarchicalViewName = item.HierarchicalViewName;
                        }
                        if (!item.IsSheetNameNull())
                        {
                            viewModel.SelectedSheet = item.SheetName;
                        }

                        if (!String.IsNullOrEmpty(item.MergeEqualArtifacts))
                        {
                            // The merge text is parsed ignoring case; text that does not parse
                            // leaves the check box as it is.
                            if (Boolean.TryParse(item.MergeEqualArtifacts, out myMergeParentImpar))
                            {
                                ChckMergeArtifacts.IsChecked = myMergeParentImpar;
                            }
                        }

                        origInfoMemory.TryGetValue(TrcExcelProcessor.GetColumnNumber(item.ParentColumnArtifact) + 1, out tempInfoMemory);
                        // A parent row is added when its workbook header is known or a parent
                        // column letter is stored.
                        if (!String.IsNullOrEmpty(tempInfoMemory))
                        {
                            visualizationData.Add(new Tuple<int, string, int, string>(TrcExcelProcessor.GetColumnNumber(item.ParentColumnArtifact) + 1, tempInfoMemory, ParentType, item.ParentColumnArtifactType));
                        }
                        else if (!String.IsNullOrEmpty(item.ParentColumnArtifact))
                        {
                            visualizationData.Add(new Tuple<int, string, int, string>(TrcExcelProcessor.GetColumnNumber(item.ParentColumnArtifact) + 1, item.ParentColumnArtifactType, ParentType, item.ParentColumnArtifactType));
                        }
                    }
                }
                //Just for secure purposes, if any adition get wrong I decided to add any column not included, with parsing option No Parsing
                foreach (var item in origInfoMemory)
                {
                    // Any workbook column not yet placed is added with role 3, so every column of
                    // the sheet shows in the grid.
                    var elementsWithKey = visualizationData.Where(D => D.Item1 == item.Key);

                    if (elementsWithKey.Select(D => D.Item1).Count() == 0)
                    {
                        visualizationData.Add(new Tuple<int, string, int, string>(item.Key, item.Value, NoParsingType, string.Empty));
                    }
                }

                //Fill the datatable and we set the order to match with excel table
                if (visualizationData.Count > 0)
                {
                    string myDescriptionValue = string.Empty;
                    // Sorting by column number puts the grid rows in workbook order.
                    var sortedDescriptionValue = visualizationData.OrderBy(D => D.Item1).Select(D => new
                    {
                        Codigo = D.Item1,
                        Descripcion = D.Item2,
                        SRL = D.Item3,
                        Type = D.Item4
                    });
                    foreach (var item in sortedDescriptionValue)
                    {
                        myDescriptionValue = string.Format(My.Resources.ExcelSchemaDefinitionV18Resources.COLUMNEXCELCUSTOM, item.Descripcion, TrcExcelProcessor.ColumnIndexToColumnLetter(item.Codigo));

                        // TEXTUAL is shown as an empty Type; the role code alone marks the row as
                        // textual.
                        visualizationDataTable.Rows.Add(item.Codigo, item.Descripcion, item.SRL, (string.Compare(item.Type, DefaultArtifact, true) != 0 ? item.Type : string.Empty), myDescriptionValue);
                    }
                }

                // Shows the hierarchical panel if a parent row was just loaded.
                CheckConfiguration();

            }
        }

        /// <summary>
        /// Empties the four model tables; FillParsigStructuresFromVisualization calls it before
        /// refilling them.
        /// </summary>
        private void ClearInfo()
        {
            viewModel.Data._Property.Rows.Clear();
            viewModel.Data.Nodes.Rows.Clear();
            viewModel.Data.Relation.Rows.Clear();
            viewModel.Data.General.Rows.Clear();
        }

        /// <summary>
        /// Makes the selected row the single artifact-name column. Every other row that is not role
        /// 3 or 4 is reset to property with an empty type, which also demotes textual rows and any
        /// earlier artifact row; the selected row then takes role 1 and its header as type.
        /// </summary>
        private void SetArtifactMenu()
        {
            if (visualizationDataTable != null && BasicMainGrid.SelectedItem != null)
            {
                DataRow xDataRow = ((System.Data.DataRowView)BasicMainGrid.SelectedItem).Row;

                foreach (DataRow item in visualizationDataTable.Rows)
                {

                    //we check that a type hasn't been selected correctly
                    if (item[SrlFieldName] != DBNull.Value && item[SrlFieldName] != null)
                    {
                        if (Conversion.Val(item[SrlFieldName].ToString()) != NoParsingType && Conversion.Val(item[SrlFieldName].ToString()) != ParentType)
                        {
                            item[SrlFieldName] = PropertyType;
                            item[TypeFieldName] = string.Empty;
                        }
                    }
                }
                xDataRow[SrlFieldName] = ArtifactNameType;
                // The header text is the initial type until SetArtifactType picks another.
                xDataRow[TypeFieldName] = xDataRow[DescriptionFieldName];

                CheckConfiguration();
            }
        }


        /// <summary>
        /// Sets role 2 on each selected row except the artifact-name row, leaving its Type as it
        /// is; rows with no role value are skipped.
        /// </summary>
        private void SetPropertyMenu()
        {
            if (visualizationDataTable != null && BasicMainGrid.SelectedItem != null)
            {
                DataRow xDataRow;

                foreach (DataRowView item in BasicMainGrid.SelectedItems)
                {
                    xDataRow = item.Row;
                    //we check that a type hasn't been selected correctly
                    if (xDataRow[SrlFieldName] != DBNull.Value && xDataRow[SrlFieldName] != null)
                    {
                        if (Conversion.Val(xDataRow[SrlFieldName].ToString()) != ArtifactNameType)
                        {
                            item[SrlFieldName] = PropertyType;
                        }
                    }

                }
                CheckConfiguration();
            }
        }

        /// <summary>
        /// Lets the user pick an artifact type for the selected row from the engine's ontology. A
        /// failure while preparing the dialog is only logged and the dialog is still shown.
        /// </summary>
        private void SetArtifactType()
        {
            if (visualizationDataTable != null)
            {
                if (BasicMainGrid.SelectedItem != null)
                {

                    DataRow xDataRow = ((System.Data.DataRowView)BasicMainGrid.SelectedItem).Row;
                    AuxiliarRelationshipCreator view = new AuxiliarRelationshipCreator();
                    view = new AuxiliarRelationshipCreator();
                    WaitIndicatorSplashScreen controller = new WaitIndicatorSplashScreen();
                    try
                    {
                        // The splash is shown while the dialog loads and is closed even if loading
                        // fails.
                        controller.ShowSplash();
                        view.Init(myEngine, myOntology, true);
                    }
                    catch (Exception ex)
                    {
                        LogV15.GetInstance().WriteException(ex);
                    }
                    finally
                    {
                        controller.CloseSplash();
                    }

                    // On OK the row's Type takes the chosen type, and the chosen ontology is
                    // remembered for later dialogs.
                    if (view.ShowDialog() == true)
                    {
                        xDataRow[TypeFieldName] = view.ArtifactType;
                        myOntology = view.Ontology;

                    }
                    CheckConfiguration();
                }
            }
        }

        /// <summary>
        /// Makes the selected row the single parent column. Rows other than role 3 and role 1 are
        /// reset to property with an empty type, so an earlier parent row and textual rows are
        /// demoted; selecting the artifact-name row turns it into the parent.
        /// </summary>
        private void SetParentType()
        {
            if (visualizationDataTable != null && BasicMainGrid.SelectedItem != null)
            {

                DataRow xDataRow = ((System.Data.DataRowView)BasicMainGrid.SelectedItem).Row;

                foreach (DataRow item in visualizationDataTable.Rows)
                {

                    //we check that a type hasn't been selected correctly
                    if (item[SrlFieldName] != DBNull.Value && item[SrlFieldName] != null)
                    {
                        if (Conversion.Val(item[SrlFieldName].ToString()) != NoParsingType && Conversion.Val(item[SrlFieldName].ToString()) != ArtifactNameType)
                        {
                            item[SrlFieldName] = PropertyType;
                            item[TypeFieldName] = string.Empty;
                        }
                    }
                }
                // Setting role 4 makes CheckConfiguration show the hierarchical panel.
                xDataRow[SrlFieldName] = ParentType;
                xDataRow[TypeFieldName] = xDataRow[DescriptionFieldName];

                CheckConfiguration();
            }
        }


        /// <summary>
        /// Sets role 5 on each selected row except the artifact-name row; Type is left as it is,
        /// and TEXTUAL is applied only when the model is rebuilt.
        /// </summary>
        private void SetTextualArtifact()
        {
            if (visualizationDataTable != null && BasicMainGrid.SelectedItem != null)
            {
                DataRow xDataRow;

                foreach (DataRowView item in BasicMainGrid.SelectedItems)
                {
                    xDataRow = item.Row;
                    //we check that a type hasn't been selected correctly
                    if (xDataRow[SrlFieldName] != DBNull.Value && xDataRow[SrlFieldName] != null)
                    {
                        if (Conversion.Val(xDataRow[SrlFieldName].ToString()) != ArtifactNameType)
                        {
                            item[SrlFieldName] = TextualType;
                        }
                    }

                }
                CheckConfiguration();
            }
        }

        /// <summary>
        /// Sets role 3 on each selected row except the artifact-name row, so the artifact column
        /// cannot be dropped this way.
        /// </summary>
        private void RemoveParsinProcessMenu()
        {
            if (visualizationDataTable != null && BasicMainGrid.SelectedItem != null)
            {
                DataRow xDataRow;

                foreach (DataRowView item in BasicMainGrid.SelectedItems)
                {
                    xDataRow = item.Row;
                    //we check that a type hasn't been selected correctly
                    if (xDataRow[SrlFieldName] != DBNull.Value && xDataRow[SrlFieldName] != null)
                    {
                        if (Conversion.Val(xDataRow[SrlFieldName].ToString()) != ArtifactNameType)
                        {
                            item[SrlFieldName] = NoParsingType;
                        }
                    }

                }
                CheckConfiguration();
            }
        }

        private void SelectAllElements()
        {
            BasicMainGrid.SelectAll();
        }

        private void UnSelectAllElements()
        {
            BasicMainGrid.UnselectAll();
        }

        /// <summary>
        /// Shows the hierarchical panel exactly when some row has role 4; with an empty table the
        /// panel keeps its state. Validate reads this visibility to decide whether a view name is
        /// needed.
        /// </summary>
        private void CheckConfiguration()
        {
            if (visualizationDataTable != null && visualizationDataTable.Rows.Count > 0)
            {
                GridHyerarchical.Visibility = System.Windows.Visibility.Collapsed;
                foreach (var item in visualizationDataTable.Rows)
                {
                    if (Conversion.Val(((System.Data.DataRow)item)[SrlFieldName].ToString()) == ParentType)
                    {
                        GridHyerarchical.Visibility = System.Windows.Visibility.Visible;
                    }
                }

            }
        }

        /// <summary>
        /// Picks the hierarchical view name through AuxiliarRelationshipCreator, opened with false
        /// as its third argument where SetArtifactType passes true. On OK the chosen ArtifactType
        /// becomes the view name and its ontology is remembered.
        /// </summary>
        private void SearchRSHPTypeFromEngine()
        {
            AuxiliarRelationshipCreator view = new AuxiliarRelationshipCreator();
            view = new AuxiliarRelationshipCreator();
            WaitIndicatorSplashScreen controller = new WaitIndicatorSplashScreen();
            try
            {
                controller.ShowSplash();
                view.Init(myEngine, myOntology, false);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                controller.CloseSplash();
            }

            if (view.ShowDialog() == true)
            {
                myOntology = view.Ontology;
                viewModel.HierarchicalViewName = view.ArtifactType;

            }
        }

        private void CleanRSHPTypeSelection()
        {
            // Clearing the name makes Validate fail while a parent row exists.
            viewModel.HierarchicalViewName = string.Empty;
        }

        /// <summary>
        /// Validates, rebuilds the model tables from the grid and writes them as XML to a new
        /// temporary path, which GeneratedFilePath then exposes. With no component rows the user is
        /// told there is nothing to save and the window stays open.
        /// </summary>
        private void Save()
        {
            string message = string.Empty;
            if (Validate(out message))
            {
                // The rebuild runs only after validation passes, so a failed check leaves the
                // model tables as they were.
                FillParsigStructuresFromVisualization();
                if (viewModel.Components != null && viewModel.Components.Rows.Count > 0)
                {
                    // The temporary name gets the template extension; Path.Combine with a single
                    // argument returns it unchanged.
                    string temporalPath = Path.Combine(Path.ChangeExtension(Path.GetTempFileName(), CustomTemplateExtension));
                    viewModel.Data.WriteXml(temporalPath);
                    viewModel.GeneratedFilePath = temporalPath;
                    // Setting DialogResult closes the window when it was shown modally.
                    DialogResult = true;
                }
                else
                {
                    MessageBox.Show(this, My.Resources.ExcelSchemaDefinitionV18Resources.NoDataToSave, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

            }
            else
            {
                MessageBox.Show(this, message, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }


        /// <summary>
        /// Validation for RSHPType
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool Validate(out string message)
        {
            // Fails when a parent row exists without a hierarchical view name, or when no sheet is
            // selected; if both apply, the sheet message replaces the other. A collapsed panel
            // stands for having no parent row, as CheckConfiguration keeps it.
            message = string.Empty;
            bool result = true;
            if (visualizationDataTable != null && visualizationDataTable.Rows.Count > 0)
            {
                if (GridHyerarchical.Visibility == Visibility.Collapsed)
                {
                    result = true;
                }
                else
                {
                    foreach (var item in visualizationDataTable.Rows)
                    {
                        if (Conversion.Val(((System.Data.DataRow)item)[SrlFieldName].ToString()) == ParentType)
                        {
                            if (string.IsNullOrEmpty(viewModel.HierarchicalViewName))
                            {
                                result = false;
                                message = My.Resources.ExcelSchemaDefinitionV18Resources.MESSAGEVALIDATIONVIEW;
                            }
                        }
                    }
                }

            }
            if (string.IsNullOrEmpty(viewModel.SelectedSheet))
            {
                message = My.Resources.ExcelSchemaDefinitionV18Resources.MESSAGEVALIDATIONSHEETTOPARSE;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the model tables as Save does but without Validate, then writes them to a file
        /// the user chooses; nothing is written when no component results or the dialog is
        /// cancelled.
        /// </summary>
        private void ExportConfigurations()
        {
            FillParsigStructuresFromVisualization();
            if (viewModel.Components != null && viewModel.Components.Rows.Count > 0)
            {
                ExcelDataModel data = viewModel.Data;
                SaveFileDialog dialog = new SaveFileDialog();
                // Default name offered in the save dialog.
                dialog.FileName = "schema";
                dialog.Filter = string.Format(My.Resources.ExcelSchemaDefinitionV18Resources.FILTERBUTTON, WindowExtension.GetCurrentExeTitle());
                if (dialog.ShowDialog() == true)
                {
                    data.WriteXml(dialog.FileName);
                }
            }
            else
            {
                MessageBox.Show(this, My.Resources.ExcelSchemaDefinitionV18Resources.NoDataToSave, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

        }

        private void CancelProcedure()
        {
            MessageBoxResult result = MessageBoxResult.Yes;
            // The window closes only after the user confirms with Yes.
            result = MessageBox.Show(this, My.Resources.ExcelSchemaDefinitionV18Resources.CloseWindowText, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
            if (result == MessageBoxResult.Yes)
            {
                thisWindow.Close();
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Empties whichever of the view model's four tables are assigned; used when another
        /// workbook is opened so old mappings do not carry over.
        /// </summary>
        private void ClearViewModelStructures()
        {
            if (viewModel != null)
            {
                if (viewModel.Components != null)
                {
                    viewModel.Components.Rows.Clear();
                }
            }

            if (viewModel != null)
            {
                if (viewModel.Properties != null)
                {
                    viewModel.Properties.Rows.Clear();
                }
            }

            if (viewModel != null)
            {
                if (viewModel.Relations != null)
                {
                    viewModel.Relations.Rows.Clear();
                }
            }

            if (viewModel != null)
            {
                if (viewModel.General != null)
                {
                    viewModel.General.Rows.Clear();
                }
            }
        }

        /// <summary>
        /// This method returns the excel format
        /// </summary>
        /// <param name="columnNumber"></param>
        /// <returns></returns>
        private string GetExcelColumnName(int columnNumber)
        {
            // Converts a 1-based column number to Excel letters. Example: 28 gives modulo 1, so B,
            // and dividend (28-1)/26 = 1; then modulo 0 gives A, for AB. 26 gives Z and 27 gives
            // AA; zero or a negative number returns an empty string.
            int dividend = columnNumber;
            string columnName = String.Empty;
            int modulo;
            while (dividend > 0)
            {
                // Subtracting 1 maps 1 to 26 onto A to Z, since this numbering has no zero digit.
                modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }
            return columnName;
        }


        #endregion
        #region ContextMenuOptions

        private void configurationContextMenuStrip_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // A missing selection gives a null row, which the null-conditional operators carry
            // through.
            DataRow xDataRow = (BasicMainGrid.SelectedItem as DataRowView)?.Row;

            // The artifact-type menu item is enabled only for the artifact-name row.
            if (Conversion.Val(xDataRow?[SrlFieldName]?.ToString()) == ArtifactNameType)
            {
                ArtifactTypeMenu.IsEnabled = true;
            }
            else
            {
                ArtifactTypeMenu.IsEnabled = false;
            }
        }

        private void BasicMainGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            DataRow xDataRow = (BasicMainGrid.SelectedItem as DataRowView)?.Row;

            // Unlike the handler above, this one also enables the item for the parent row.
            if (Conversion.Val(xDataRow?[SrlFieldName]?.ToString()) == ArtifactNameType || Conversion.Val(xDataRow?[SrlFieldName]?.ToString()) == ParentType)
            {
                ArtifactTypeMenu.IsEnabled = true;
            }
            else
            {
                ArtifactTypeMenu.IsEnabled = false;
            }
        }
        #endregion

        private void cbxSheets_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the sheet rebuilds the grid from that sheet's headers and discards the
            // roles set so far.
            LoadFromExcelFile();
        }
    }
}
