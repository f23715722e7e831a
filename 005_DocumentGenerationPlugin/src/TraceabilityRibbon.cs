/*
 * Turns ribbon clicks into tagged content controls in the active Word document, each marking where
 * a traceability report value, chart, matrix or repeated block should go. Most handlers build an
 * identifier from idendifierCodeFormat: four fields joined by the separator token, ending in a new
 * GUID, sometimes followed by a fifth parameters field. They hand it to InsertElement, which wraps
 * the current selection, or a cell of a new table when the Table box is ticked, in a rich text
 * control whose Tag is that identifier. The multi-select, chart, matrix and iterator paths add a
 * selection dialog, an embedded chart, four plain-text controls or a repeating section. Code that
 * uses vstoDocument first loads the VSTO wrapper of the active document into that field, and the
 * finally blocks dispose and clear it. GenerateContentRepetitiveControl relies on the field being
 * set by its caller, and failures are logged through CoreLog, mostly with a warning box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Word;
using Core.Logging;
using Document.Generation.Common.Dialogs;
using Document.Generation.Plugin.Properties;
using Application = Microsoft.Office.Interop.Word.Application;


namespace Document.Generation.Plugin
{
    public partial class TraceabilityRibbon : RibbonBase
    {
        /// <summary>
        /// Most recent repeating-section control. The tabular multi-select handlers and
        /// SetRepetitive set it. SetRepetitive sets it to null when the selection is rejected, so
        /// its tag and title step runs only for a section created in that call.
        /// </summary>
        private Microsoft.Office.Tools.Word.ContentControl wdContentControlRepeatingSection;

        #region Constant Fields

        /// <summary>
        /// Four-field identifier layout, used as both control name and Tag. "Artifact" identifiers
        /// put the property second and the report type third, while "Meta" identifiers put "Value"
        /// second and the property third. For example, the project Name button gives
        /// "Artifact($TRC_SEP$)Name($TRC_SEP$)Traceability Project Report
        /// Type($TRC_SEP$)&lt;guid&gt;". The GUID makes every insertion's name distinct.
        /// </summary>
        private const string idendifierCodeFormat = "{0}($TRC_SEP$){1}($TRC_SEP$){2}($TRC_SEP$){3}";

        private const string titleProjectName = "Traceability Project Name";
        private const string titleProjectDescription = "Traceability Project Description";

        private const string titleModuleName = "Traceability Module Name";
        private const string titleModuleDescription = "Traceability Module Description";

        /// <summary>
        /// The same token that joins the four fields of idendifierCodeFormat. Appending it once
        /// more, followed by a parameters string, adds a fifth field after the GUID.
        /// </summary>
        private const string characterSeparator = "($TRC_SEP$)";

        /// <summary>
        /// Separates the entries inside the parameters field, such as the property/label pairs of a
        /// chart. It also prefixes the source/target flag and the chart marker.
        /// </summary>
        private const string ParameterSeparatorChar = "($TRC_PARM$)";

        /// <summary>
        /// Marker placed before the chart GUID that GenerateContentRepetitiveControl appends to a
        /// chart control's Tag.
        /// </summary>
        private const string ParameterChartIdentificatorChar = "($TRC_CHART$)";
        
        /// <summary>
        /// Fifth field meaning "source side". A source code property tag ends in
        /// "&lt;guid&gt;($TRC_SEP$)($TRC_PARM$)0". TargetParameter below differs only by the final
        /// 1.
        /// </summary>
        private const string SourceParameter = characterSeparator + ParameterSeparatorChar + "0";

        private const string TargetParameter = characterSeparator + ParameterSeparatorChar + "1";

        /// <summary>
        /// The report type names serve three purposes: the third field of Artifact, Chart and
        /// PrintBlock identifiers, the artifactType argument, and the titles of repeating sections.
        /// </summary>
        private const string TraceabilityProjectArtifactTypeName = "Traceability Project Report Type";

        private const string TraceabilityModuleArtifactTypeName = "Traceability Module Report Type";

        private const string TraceabilityModuleDetailsArtifactTypeName = "Traceability Module Details Report Type";

        private const string TraceabilityTracesArtifactTypeName = "Traceability Trace Details Report Type";

        private const string TraceabilityTraceElementArtifactTypeName = "Traceability Trace Element Details Report Type";

        //Project Information

        private const string PercentConsistencyPName = "PercentConsistency";

        /// <summary>
        /// The ...PName constants are property names placed in identifiers. Each one paired with a
        /// ...PNameDisplay constant has that constant as its user-facing label, and
        /// GetPropertyValue maps the label back.
        /// </summary>
        private const string PercentTraceabilityPName = "PercentTraceability";

        private const string NumberOfTracesPName = "NumberOfTraces";

        private const string NumberOfInconsistentTracesPName = "NumberOfInconsistentTraces";

        private const string NumberOfTracesConsistentPName = "NumberOfTracesConsistent";

        private const string NumberOfWorkproductsPName = "NumberOfWorkproducts";

        private const string NumberOfWorkproductsDistinctTracedPName = "NumberOfWorkproductsDistinctTraced";

        private const string NumberOfWorkproductsDistinctNotTracedPName = "NumberOfWorkproductsDistinctNotTraced";

        /// <summary>
        /// Display labels appear in three places: in the selection dialog, as header-row text and
        /// control titles in tables, and as titles for single-property controls. They are compared
        /// case-insensitively in IsArtifactElement and GetPropertyValue.
        /// </summary>
        private const string PercentConsistencyPNameDisplay = "Percent Consistency";

        private const string PercentTraceabilityPNameDisplay = "Percent Traceability";

        private const string NumberOfTracesPNameDisplay = "Number of Traces";

        private const string NumberOfInconsistentTracesPNameDisplay = "Number of Inconsistent Traces";

        private const string NumberOfTracesConsistentPNameDisplay = "Number of Traces Consistent";

        private const string NumberOfWorkproductsPNameDisplay = "Total Number of Workproducts";

        private const string NumberOfWorkproductsDistinctTracedPNameDisplay = "Number of Workproducts Traced";

        private const string NumberOfWorkproductsDistinctNotTracedPNameDisplay = "Number of Workproducts not Traced";

        //Module

        private const string SuspiciousLinksPercentPName = "SuspiciousLinksPercent";

        /// <summary>
        /// Property names for module-level values. The module "Traces" button uses
        /// TotalTracesPName.
        /// </summary>
        private const string LastConsistencyEvaluationPName = "LastConsistencyEvaluation";

        private const string TotalTracesPName = "TotalTraces";

        private const string InconsistentTracesPName = "InconsistentTraces";

        private const string ConsistentTracesPName = "ConsistentTraces";

        private const string NumUniqueDocumentsTraced = "NumUniqueDocumentsTraced";

        private const string NumModulesTraced = "NumModulesTraced";

        private const string SuspiciousLinksPercentPNameDisplay = "Suspicious Links Percent";

        private const string LastConsistencyEvaluationPNameDisplay = "Last Consistency Evaluation";

        private const string TotalTracesPNameDisplay = "Total Traces";

        private const string InconsistentTracesPNameDisplay = "Inconsistent Traces";

        private const string ConsistentTracesPNameDisplay = "Consistent Traces";

        //ModuleDetail

        private const string ProjectPName = "Project";

        private const string ServerPName = "Server";

        /// <summary>
        /// Property used by the Source/Target "Document Name" buttons, which supply their own
        /// display titles.
        /// </summary>
        private const string ModulePName = "Module_Name";

        private const string TotalItemsPName = "TotalItems";

        private const string ProjectPNameDisplay = "Project";

        private const string ServerPNameDisplay = "Server";
        
        private const string TotalItemsPNameDisplay = "Total Items";

        //Trace

        private const string IDPName = "ID";
        
        /// <summary>
        /// Trace-level properties. The Trace group's buttons insert these with the Trace Details
        /// report type.
        /// </summary>
        private const string StatePName = "State";
        
        private const string StateDescriptionPName = "StateDescription";
        
        private const string RelationshipKindPName = "RelationshipKind";
        
        private const string TraceDescriptionPName = "TraceDescription";

        private const string IDPNameDisplay = "ID";
        
        private const string StatePNameDisplay = "State";
        
        private const string StateDescriptionPNameDisplay = "State Description";
        
        private const string RelationshipKindPNameDisplay = "Relationship Kind";

        //Trace Element

        private const string CodePName = "Code";

        /// <summary>
        /// Trace element properties are always combined with a source or target flag by the
        /// per-side buttons. The project creation and modification date handlers use the date names
        /// without a flag.
        /// </summary>
        private const string DescriptionPName = "Description";

        private const string IsTextualPName = "IsTextual";

        private const string CreationDatePName = "CreationDate";

        private const string ModificationDatePName = "ModificationDate";

        private const string AuthorPName = "Author";

        //Artifacts
        private const string FormalizationPName = "Formalization";
        /// <summary>
        /// Label for the project snapshot element. GetPropertyValue maps it to "Snapshot", and
        /// IsArtifactElement treats it as an Artifact rather than a Meta value.
        /// </summary>
        private const string ModuleMapName = "Module Map";

        //Chart Types
        private const string PieChartType = "Pie";

        /// <summary>
        /// Chart type labels are compared case-insensitively with the label of the selected
        /// ddlChartType item.
        /// </summary>
        private const string LineChartType = "Line";

        private const string BarChartType = "Bar";

        /// <summary>
        /// ProgID passed to AddOLEObject to embed an Excel chart object in a chart control.
        /// </summary>
        private const string MicrosoftTypeChartEngine = "Excel.Chart";

        //Any
        private const string AnyParameter = "Any";

        #endregion

        #region Designer Fields

        /// <summary>
        /// Designer container, disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The single ribbon tab that holds all six groups built in InitializeComponent.
        /// </summary>
        internal RibbonTab TraceabilityDocumentation;
        internal RibbonGroup group1;
        /// <summary>
        /// When checked, the insert handlers lay elements out as a table, with labels in row 1 and
        /// controls in row 2. InitializeComponent creates both this box and its group hidden.
        /// </summary>
        internal RibbonCheckBox chckBoxTabular;
        internal RibbonGroup group2;
        internal RibbonGroup group3;
        internal RibbonGroup group4;
        internal RibbonGroup group5;
        /// <summary>
        /// Its selected item's label picks the chart type of newly embedded charts. The items are
        /// Bar, Pie and Line, in that order.
        /// </summary>
        internal RibbonDropDown ddlChartType;
        internal RibbonGroup group6;

        #endregion

        /// <summary>
        /// Hands the VSTO ribbon factory to RibbonBase before InitializeComponent creates the
        /// controls, since the controls are created through Factory.
        /// </summary>
        public TraceabilityRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes designer components only on explicit disposal, then lets the base class release
        /// the ribbon.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Load Ribbon Methods

        /// <summary>
        /// Load handler wired in InitializeComponent; it performs no work.
        /// </summary>
        private void TraceabilityRibbon_Load(object sender, RibbonUIEventArgs e)
        {
        }

        #endregion

        #region Project options

        /// <summary>
        /// Inserts a project Name placeholder as an Artifact identifier. btnProjectName2_Click, the
        /// visible button, forwards here.
        /// </summary>
        private void btnProjectName_Click(object sender, RibbonControlEventArgs e)
        {
            string identifier = string.Format(idendifierCodeFormat, "Artifact", "Name", TraceabilityProjectArtifactTypeName,
                Guid.NewGuid().ToString());
            InsertElement(TraceabilityProjectArtifactTypeName, identifier, titleProjectName);
        }

        /// <summary>
        /// Central insertion routine. It loads the active document's VSTO wrapper into vstoDocument
        /// and reads the application Selection. It then places one content control, either in row 2
        /// of a new two-row table or directly at the selection, through
        /// GenerateContentRepetitiveControl. Any exception shows a generic warning and is logged.
        /// The finally block always disposes and clears vstoDocument, so callers cannot use the
        /// wrapper after this returns. Callers that need it again must fetch it again.
        /// </summary>
        private void InsertElement(string artifactType, string idElement, string titleElement,
            bool generateChart = false, bool includeRepetitive = true, bool isMatrix = false)
        {
            try
            {
                vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
                Selection TextSelected = Globals.ThisAddIn.Application.Selection;

                // Tables are used only for plain property controls: charts and matrices always go
                // in place, even with the Table box ticked.
                if (chckBoxTabular.Checked && !isMatrix && !generateChart)
                {
                    // A 2x1 table at the selection: row 1 shows the title, and row 2 receives the
                    // control.
                    var table = vstoDocument.Tables.Add(TextSelected.Range, 2, 1);
                    try
                    {
                        // Applies a built-in table style by name. If the style is not available,
                        // set_Style throws, and the empty catch keeps the table with default
                        // formatting.
                        object EstiloTabla = "List Table 3 - Accent 1";
                        table.set_Style(ref EstiloTabla);
                    }
                    catch { }
                    // Header cells get the plain title text, not a control, so only row 2 carries
                    // data.
                    foreach (Microsoft.Office.Interop.Word.Cell localCell in table.Rows[1].Cells)
                    {
                        localCell.Range.Text = titleElement;
                    }

                    foreach (Microsoft.Office.Interop.Word.Cell localCell in table.Rows[2].Cells)
                    {

                        // Selecting the cell moves the application's selection. TextSelected is
                        // the application's Selection object, so the control created next lands in
                        // this cell.
                        localCell.Select();
                        GenerateContentRepetitiveControl(artifactType, idElement, titleElement, TextSelected, generateChart, includeRepetitive, isMatrix);
                    }


                }
                else
                {
                    // Re-selects the current range so the control is created exactly over what the
                    // user had selected.
                    TextSelected.Range.Select();

                    GenerateContentRepetitiveControl(artifactType, idElement, titleElement, TextSelected, generateChart, includeRepetitive, isMatrix);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(Resources.GENERICERRORMESSAGETOCREATECONTROL,
                    Resources.APPTRACEABILITYAPP, MessageBoxButton.OK, MessageBoxImage.Warning);
                CoreLog.GetInstance().WriteException(ex);
            }
            finally
            {
                if (vstoDocument != null)
                {
                    vstoDocument.Dispose();
                    vstoDocument = null;
                }
            }
        }

        /// <summary>
        /// Creates the rich text control over the selection's range, with name and Tag set to
        /// idElement and title and placeholder set to titleElement. It can then embed a chart
        /// inside it or append the four matrix controls after it. It uses vstoDocument as set by
        /// InsertElement and does nothing when there is no selection range. Chart failures are
        /// logged without undoing the control, while matrix failures propagate to the caller's
        /// catch.
        /// </summary>
        private void GenerateContentRepetitiveControl(string artifactType, string idElement, string titleElement, Selection TextSelected, bool generateChart = false, bool includeRepetitive = true, bool isMatrix = false)
        {
            if (TextSelected != null && TextSelected.Range != null)
            {
                
                
                // The control is named after the full identifier. The GUID in it keeps names
                // distinct when the same element is inserted more than once.
                var newDocumentControl = vstoDocument.Controls.AddRichTextContentControl(TextSelected.Range, idElement);
                newDocumentControl.Title = titleElement;
                newDocumentControl.LockContents = false;
                newDocumentControl.PlaceholderText = titleElement;
                newDocumentControl.Tag = idElement;
                // Selecting the new control gives the matrix steps below a known starting point.
                newDocumentControl.Range.Select();

                if (generateChart)
                {
                    try
                    {

                        // Embeds an Excel chart object into the control's range, so the chart is
                        // contained by the control.
                        InlineShape inlineShape = newDocumentControl.Range.InlineShapes.AddOLEObject(ClassType: MicrosoftTypeChartEngine);

                        // A second GUID, separate from the one in the identifier, links the
                        // control to its shape.
                        string guid = Guid.NewGuid().ToString();

                        // Extends the Tag, not the control name. For example, the Tag becomes
                        // "<identifier>($TRC_PARM$)($TRC_CHART$)<guid>".
                        newDocumentControl.Tag = newDocumentControl.Tag + ParameterSeparatorChar + ParameterChartIdentificatorChar + guid;

                        // Stores the same GUID as the shape's alternative text, so the shape and
                        // the tagged control can be matched by that value.
                        inlineShape.AlternativeText = guid;

                        // The embedded object is used as an Excel Workbook, whose ActiveChart
                        // receives the selected chart type.
                        Workbook workbook =  inlineShape.OLEFormat.Object;

                        // Three independent case-insensitive checks. A label matching none of them
                        // leaves the chart type Excel chose. Any exception here, including one
                        // from reading the selection, is caught below and only logged.
                        if (string.Compare(ddlChartType.SelectedItem.Label, PieChartType, true) == 0)
                        {
                            workbook.ActiveChart.ChartType = XlChartType.xlPie;
                        }

                        if (string.Compare(ddlChartType.SelectedItem.Label, LineChartType, true) == 0)
                        {
                            workbook.ActiveChart.ChartType = XlChartType.xlLine;
                        }

                        if (string.Compare(ddlChartType.SelectedItem.Label, BarChartType, true) == 0)
                        {
                            workbook.ActiveChart.ChartType = XlChartType.xlBarClustered;
                        }

                    }
                    catch (Exception ex)
                    {
                        CoreLog.GetInstance().WriteException(ex);
                    }
                }

                // Matrix mode adds four plain-text controls after the main control: list title,
                // list content, trace title and trace content. Each sits in its own new paragraph,
                // and each Tag is a fixed string rather than an identifier.
                if (isMatrix && newDocumentControl != null)
                {
                    newDocumentControl.Range.Select();
                    // Reads the Selection through the control's Application, which now holds the
                    // selected control range.
                    Selection matrixSelection = newDocumentControl.Application.Selection;
                    // Collapsing to the end and typing a paragraph makes each new control start on
                    // a fresh line after the previous one.
                    matrixSelection.Collapse(WdCollapseDirection.wdCollapseEnd);
                    matrixSelection.TypeParagraph();
                    // These are added through the Word interop collection, not the VSTO wrapper,
                    // so they need no unique control name.
                    Microsoft.Office.Interop.Word.ContentControl titleListControl = matrixSelection.Range.ContentControls.Add(WdContentControlType.wdContentControlPlainText);
                    titleListControl.Title = "Matrix List Title";
                    titleListControl.LockContents = false;
                    titleListControl.SetPlaceholderText(null, null, Resources.TITLEWPLISTPLACEHOLDER);
                    titleListControl.Tag = "Matrix List Title";
                    matrixSelection.Collapse(WdCollapseDirection.wdCollapseEnd);
                    // Steps one unit right from the collapsed end of the control just added before
                    // the next paragraph is typed. Failures are swallowed inside MoveRight.
                    MoveRight(matrixSelection);
                    matrixSelection.TypeParagraph();

                    Microsoft.Office.Interop.Word.ContentControl wpListControl = matrixSelection.Range.ContentControls.Add(WdContentControlType.wdContentControlPlainText);
                    wpListControl.Title = "Matrix List Content";
                    wpListControl.LockContents = false;
                    wpListControl.SetPlaceholderText(null, null, Resources.LISTWPLISTPLACEHOLDER);
                    wpListControl.Tag = "Matrix List Content";
                    matrixSelection.Collapse(WdCollapseDirection.wdCollapseEnd);
                    MoveRight(matrixSelection);
                    matrixSelection.TypeParagraph();
                    Microsoft.Office.Interop.Word.ContentControl matrixTitleControl = matrixSelection.Range.ContentControls.Add(WdContentControlType.wdContentControlPlainText);
                    matrixTitleControl.Title = "Matrix Trace Title";
                    matrixTitleControl.LockContents = false;
                    matrixTitleControl.SetPlaceholderText(null, null, Resources.TITLEMATRIXPOLACEHOLDER);

                    matrixTitleControl.Tag = "Matrix Trace Title";
                    matrixSelection.Collapse(WdCollapseDirection.wdCollapseEnd);
                    MoveRight(matrixSelection);
                    matrixSelection.TypeParagraph();

                    Microsoft.Office.Interop.Word.ContentControl matrixContentControl = matrixSelection.Range.ContentControls.Add(WdContentControlType.wdContentControlPlainText);
                    matrixContentControl.Title = "Matrix Trace Content";
                    matrixContentControl.LockContents = false;
                    matrixContentControl.SetPlaceholderText(null, null, Resources.MATRIXCONTENTPLACEHOLDER);

                    matrixContentControl.Tag = "Matrix Trace Content";
                    matrixSelection.Collapse(WdCollapseDirection.wdCollapseEnd);
                    MoveRight(matrixSelection);
                    matrixSelection.TypeParagraph();
                }
            }
        }

        /// <summary>
        /// Moves the selection one unit right and ignores any exception, for example when it cannot
        /// move further, so the matrix sequence continues.
        /// </summary>
        private void MoveRight(Selection selection)
        {
            try
            {
                selection.MoveRight();
            }
            catch { }
        }

        /// <summary>
        /// Project description placeholder. Its second field is DescriptionPName ("Description")
        /// under the project report type.
        /// </summary>
        private void btnProjectDescription_Click(object sender, RibbonControlEventArgs e)
        {
            string identifier = string.Format(idendifierCodeFormat, "Artifact", DescriptionPName, TraceabilityProjectArtifactTypeName,
                Guid.NewGuid().ToString());
            InsertElement(TraceabilityProjectArtifactTypeName, identifier, titleProjectDescription);
        }

        private void btnProjectCanNormalUserAddModules_Click(object sender, RibbonControlEventArgs e)
        {

        }

        /// <summary>
        /// Builds a Meta identifier for ModificationDate and appends the separator plus an empty
        /// parameters string. The result ends in "&lt;guid&gt;($TRC_SEP$)". It is filed under the
        /// trace element report type with the title "Modification Date".
        /// </summary>
        private void btnProjectModificationDate_Click(object sender, RibbonControlEventArgs e)
        {
            string identifier = string.Empty;


            string parameters = "";
            identifier = string.Empty;

            identifier = string.Format(idendifierCodeFormat, "Meta", "Value", ModificationDatePName,
                Guid.NewGuid().ToString());

            identifier = identifier + characterSeparator + parameters;
            InsertElement(TraceabilityTraceElementArtifactTypeName, identifier, "Modification Date");

        }

        /// <summary>
        /// Same as the modification-date handler, but with the CreationDate property and the title
        /// "Creation Date".
        /// </summary>
        private void btnProjectCreationDate_Click(object sender, RibbonControlEventArgs e)
        {
            string identifier = string.Empty;


                string parameters = "";
                identifier = string.Empty;
                
                identifier = string.Format(idendifierCodeFormat, "Meta", "Value", CreationDatePName,
                    Guid.NewGuid().ToString());

                identifier = identifier + characterSeparator + parameters;
                InsertElement(TraceabilityTraceElementArtifactTypeName, identifier, "Creation Date");

            
        }

        /// <summary>
        /// Multi-select insert for project values. It shows the project element list in the
        /// selection dialog and acts only if the user confirms with at least one choice. In table
        /// mode it builds one column per choice, puts a control in each row-2 cell and wraps the
        /// row in a repeating section. Otherwise it calls InsertElement once per choice in
        /// sequence. Errors are logged without a message box.
        /// </summary>
        private void btnProjectOther_Click(object sender, RibbonControlEventArgs e)
        {
            vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            GenericElementSelctionWindow genericWindow = null;
            try
            {

                genericWindow = new GenericElementSelctionWindow();
                Selection TextSelected = Globals.ThisAddIn.Application.Selection;
                genericWindow.Init(GetAllElementsForProject());

                var result = genericWindow.ShowDialog();

                // ShowDialog returns a nullable bool. Only an explicit true continues; cancel or
                // close gives false or null and inserts nothing.
                if (result.HasValue && result.Value)
                {
                    List<string> selectedElements = genericWindow.SelectedElements;

                    if (selectedElements != null && selectedElements.Count > 0)
                    {
                        if (chckBoxTabular.Checked)
                        {
                            // Two rows and one column per selected element, in the order the
                            // dialog returned them.
                            var table = vstoDocument.Tables.Add(TextSelected.Range, 2, selectedElements.Count());
                            try
                            {
                                object EstiloTabla = "List Table 3 - Accent 1";
                                table.set_Style(ref EstiloTabla);
                            }
                            catch { }
                            foreach (Microsoft.Office.Interop.Word.Cell localCell in table.Rows[1].Cells)
                            {
                                // Word's ColumnIndex starts at 1, so subtracting 1 gives the list
                                // index. For example, column 3 reads the third chosen label, at
                                // index 2.
                                localCell.Range.Text = selectedElements.ElementAt(localCell.ColumnIndex - 1);
                            }

                            int noCellIteration = 0;
                            int startOffset = 0;
                            int endOffset = 0;
                            string title;

                            foreach (Microsoft.Office.Interop.Word.Cell localCell in table.Rows[2].Cells)
                            {
                                localCell.Select();
                                // Name, description and module-map labels become Artifact
                                // identifiers, and every other label becomes a Meta identifier.
                                // For example, "Percent Consistency" gives
                                // "Meta($TRC_SEP$)Value($TRC_SEP$)PercentConsistency($TRC_SEP$)<guid>".
                                // "Traceability Project Name" gives
                                // "Artifact($TRC_SEP$)Name($TRC_SEP$)Traceability Project Report
                                // Type($TRC_SEP$)<guid>".
                                if (!IsArtifactElement(selectedElements.ElementAt(localCell.ColumnIndex - 1)))
                                {
                                    title = string.Format(idendifierCodeFormat, "Meta", "Value",
                                        GetPropertyValue(selectedElements.ElementAt(localCell.ColumnIndex - 1)),
                                        Guid.NewGuid().ToString());
                                }
                                else
                                {
                                    title = string.Format(idendifierCodeFormat, "Artifact",
                                        GetPropertyValue(selectedElements.ElementAt(localCell.ColumnIndex - 1)),
                                        TraceabilityProjectArtifactTypeName, Guid.NewGuid().ToString());
                                }


                                // TextSelected follows the cell just selected, so each control
                                // fills its own cell.
                                var newDocumentControl = vstoDocument.Controls.AddRichTextContentControl(TextSelected.Range, title);
                                newDocumentControl.Title = selectedElements.ElementAt(localCell.ColumnIndex - 1);
                                newDocumentControl.LockContents = false;
                                newDocumentControl.PlaceholderText = selectedElements.ElementAt(localCell.ColumnIndex - 1);
                                newDocumentControl.Tag = title;
                                
                                // Records the start of the first row-2 cell and the end of the
                                // last one to span the whole data row. With three choices, the
                                // first pass sets startOffset and the third sets endOffset.
                                if (noCellIteration == 0)
                                {
                                    startOffset = localCell.Range.Start;
                                }

                                noCellIteration++;

                                if (noCellIteration == selectedElements.Count())
                                {
                                    endOffset = localCell.Range.End;
                                }
                            }

                            // The repeating section gets a PrintBlock identifier, which marks the
                            // row as one block repeated per item.
                            string repetitiveTitle = string.Format(idendifierCodeFormat, "PrintBlock", "AllContent",
                                TraceabilityProjectArtifactTypeName, Guid.NewGuid().ToString());
                            object rangeStart = startOffset;
                            object rangeEnd = endOffset;
                            // Builds a range from the recorded offsets and selects it. The
                            // AddContentControl overload without a range places the control at the
                            // current selection, so it wraps this row.
                            Microsoft.Office.Interop.Word.Range newRange = vstoDocument.Range(ref rangeStart, ref rangeEnd);

                            if (newRange != null)
                            {
                                newRange.Select();
                            }
                           
                            // Stores the section in the shared field before setting its title,
                            // lock state and tag.
                            wdContentControlRepeatingSection = 
                                vstoDocument.Controls.AddContentControl(repetitiveTitle, WdContentControlType.wdContentControlRepeatingSection);
                            wdContentControlRepeatingSection.Title = TraceabilityProjectArtifactTypeName;
                            wdContentControlRepeatingSection.LockContents = false;
                           
                            wdContentControlRepeatingSection.Tag = repetitiveTitle;

                        }
                        else
                        {
                            string identifier;


                            // An empty parameters string, so each identifier below ends with a
                            // bare separator after the GUID.
                            string parameters = "";
                            foreach (string title in selectedElements)
                            {
                                identifier = string.Empty;

                                // In this branch the display label itself becomes the third field,
                                // not the property name from GetPropertyValue. For example:
                                // "Meta($TRC_SEP$)Value($TRC_SEP$)Percent
                                // Consistency($TRC_SEP$)<guid>($TRC_SEP$)".
                                identifier = string.Format(idendifierCodeFormat, "Meta", "Value", title,
                                    Guid.NewGuid().ToString());

                                identifier = identifier + characterSeparator + parameters;
                                InsertElement(TraceabilityProjectArtifactTypeName, identifier, title);

                                try
                                {
                                    // Two right moves step past the control just inserted, so the
                                    // next choice is placed after it. A failure is logged, and the
                                    // loop still continues.
                                    TextSelected.MoveRight();
                                    TextSelected.MoveRight();
                                }
                                catch (Exception ex)
                                {
                                    CoreLog.GetInstance().WriteException(ex);
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
            }
            finally
            {
                if (vstoDocument != null)
                {
                    vstoDocument.Dispose();
                    vstoDocument = null;
                }

                // Only the local reference is cleared; the dialog object is not disposed here.
                if (genericWindow != null)
                {
                    genericWindow = null;
                }
            }
        }

        /// <summary>
        /// Inserts the module map placeholder as an Artifact with the "Snapshot" property under the
        /// project report type, titled "Module Map", without a chart.
        /// </summary>
        private void btnProjectImage_Click(object sender, RibbonControlEventArgs e)
        {
            string projectImgIdentifier = string.Empty;

            string container = TraceabilityProjectArtifactTypeName;
            projectImgIdentifier = string.Format(idendifierCodeFormat, "Artifact", "Snapshot", container,
                Guid.NewGuid().ToString());

            InsertElement(container, projectImgIdentifier, ModuleMapName, false);


        }

        #endregion
        #region Module
        private void btnModuleId_Click(object sender, RibbonControlEventArgs e)
        {

        }

        /// <summary>
        /// Module Name placeholder, the Artifact counterpart of the project Name under the module
        /// report type. Reached through btnModuleName2_Click.
        /// </summary>
        private void btnModuleName_Click(object sender, RibbonControlEventArgs e)
        {
            string identifier = string.Format(idendifierCodeFormat, "Artifact", "Name", TraceabilityModuleArtifactTypeName,
                Guid.NewGuid().ToString());
            InsertElement(TraceabilityModuleArtifactTypeName, identifier, titleModuleName);

        }

        /// <summary>
        /// Module Description placeholder, with DescriptionPName as the second field.
        /// </summary>
        private void btnModuleDescription_Click(object sender, RibbonControlEventArgs e)
        {
            string identifier = string.Format(idendifierCodeFormat, "Artifact", DescriptionPName, TraceabilityModuleArtifactTypeName,
                Guid.NewGuid().ToString());
            InsertElement(TraceabilityModuleArtifactTypeName, identifier, titleModuleDescription);

        }

        /// <summary>
        /// Module "Traces" value: a Meta identifier for TotalTraces with an empty trailing
        /// parameters field, titled "Total Traces".
        /// </summary>
        private void btnTraces_Click(object sender, RibbonControlEventArgs e)
        {
            string identifier = string.Empty;
            identifier = string.Empty;
            string parameters = "";
            identifier = string.Format(idendifierCodeFormat, "Meta", "Value", TotalTracesPName,
                Guid.NewGuid().ToString());

            identifier = identifier + characterSeparator + parameters;
            InsertElement(TraceabilityModuleArtifactTypeName, identifier, TotalTracesPNameDisplay);
        }

        /// <summary>
        /// Module version of the multi-select insert, with the module element list and the module
        /// report type in every identifier. Unlike the project version, it shows the generic
        /// warning box on failure.
        /// </summary>
        private void btnModuleOthers_Click(object sender, RibbonControlEventArgs e)
        {
            vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            GenericElementSelctionWindow genericWindow = null;
            try
            {

                genericWindow = new GenericElementSelctionWindow();
                Selection TextSelected = Globals.ThisAddIn.Application.Selection;

                // When the application reports no Selection, it selects the collapsed range at
                // offset 1 of the active document and reads the Selection again. A failure here is
                // only logged.
                if (TextSelected == null)
                {
                    try
                    {
                        object startOffset = 1;
                        object endOffset = 1;
                        Globals.ThisAddIn.Application.ActiveDocument.Range(ref startOffset, ref endOffset).Select();
                        TextSelected = Globals.ThisAddIn.Application.Selection;
                    }
                    catch (Exception ex)
                    {
                        CoreLog.GetInstance().WriteException(ex);
                    }
                }

                genericWindow.Init(GetAllElementsForModules());

                var result = genericWindow.ShowDialog();

                if (result.HasValue && result.Value)
                {
                    List<string> selectedElements = genericWindow.SelectedElements;

                    if (selectedElements != null && selectedElements.Count > 0)
                    {
                        if (chckBoxTabular.Checked)
                        {
                            var table = vstoDocument.Tables.Add(TextSelected.Range, 2, selectedElements.Count());
                            try
                            {
                                object EstiloTabla = "List Table 3 - Accent 1";
                                table.set_Style(ref EstiloTabla);
                            }
                            catch { }
                            foreach (Microsoft.Office.Interop.Word.Cell localCell in table.Rows[1].Cells)
                            {
                                localCell.Range.Text = selectedElements.ElementAt(localCell.ColumnIndex - 1);
                            }

                            int noCellIteration = 0;
                            int startOffset = 0;
                            int endOffset = 0;
                            string title;

                            foreach (Microsoft.Office.Interop.Word.Cell localCell in table.Rows[2].Cells)
                            {
                                localCell.Select();
                                if (!IsArtifactElement(selectedElements.ElementAt(localCell.ColumnIndex - 1)))
                                {
                                    title = string.Format(idendifierCodeFormat, "Meta", "Value",
                                        GetPropertyValue(selectedElements.ElementAt(localCell.ColumnIndex - 1)),
                                        Guid.NewGuid().ToString());
                                }
                                else
                                {
                                    title = string.Format(idendifierCodeFormat, "Artifact",
                                        GetPropertyValue(selectedElements.ElementAt(localCell.ColumnIndex - 1)),
                                        TraceabilityModuleArtifactTypeName, Guid.NewGuid().ToString());
                                }


                                var newDocumentControl = vstoDocument.Controls.AddRichTextContentControl(TextSelected.Range, title);
                                newDocumentControl.Title = selectedElements.ElementAt(localCell.ColumnIndex - 1);
                                newDocumentControl.LockContents = false;
                                newDocumentControl.PlaceholderText = selectedElements.ElementAt(localCell.ColumnIndex - 1);
                                newDocumentControl.Tag = title;

                                if (noCellIteration == 0)
                                {
                                    startOffset = localCell.Range.Start;
                                }

                                noCellIteration++;

                                if (noCellIteration == selectedElements.Count())
                                {
                                    endOffset = localCell.Range.End;
                                }
                            }

                            string repetitiveTitle = string.Format(idendifierCodeFormat, "PrintBlock", "AllContent",
                                TraceabilityModuleArtifactTypeName, Guid.NewGuid().ToString());

                            object rangeStart = startOffset;
                            object rangeEnd = endOffset;
                            Microsoft.Office.Interop.Word.Range newRange = vstoDocument.Range(ref rangeStart, ref rangeEnd);

                            if (newRange != null)
                            {
                                newRange.Select();
                            }
                            wdContentControlRepeatingSection = 
                                vstoDocument.Controls.AddContentControl(repetitiveTitle, WdContentControlType.wdContentControlRepeatingSection);
                            wdContentControlRepeatingSection.Title = TraceabilityModuleArtifactTypeName;
                            wdContentControlRepeatingSection.LockContents = false;
                           
                            wdContentControlRepeatingSection.Tag = repetitiveTitle;

                        }
                        else
                        {
                            string identifier;


                            string parameters = "";
                            foreach (string title in selectedElements)
                            {
                                identifier = string.Empty;

                                identifier = string.Format(idendifierCodeFormat, "Meta", "Value", title,
                                    Guid.NewGuid().ToString());

                                identifier = identifier + characterSeparator + parameters;
                                InsertElement(TraceabilityModuleArtifactTypeName, identifier, title);
                                try
                                {
                                    TextSelected.MoveRight();
                                    TextSelected.MoveRight();
                                }
                                catch (Exception ex)
                                {
                                    CoreLog.GetInstance().WriteException(ex);
                                }

                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(Resources.GENERICERRORMESSAGETOCREATECONTROL,
                    Resources.APPTRACEABILITYAPP, MessageBoxButton.OK, MessageBoxImage.Warning);
                CoreLog.GetInstance().WriteException(ex);
            }
            finally
            {
                if (vstoDocument != null)
                {
                    vstoDocument.Dispose();
                    vstoDocument = null;
                }

                if (genericWindow != null)
                {
                    genericWindow = null;
                }
            }
        }
        #endregion
        #region Modile Details
        /// <summary>
        /// Module details "Project" value via InsertPropertyContainer, under the module details
        /// report type with no source/target flag.
        /// </summary>
        private void btnModuleDetailsProject_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityModuleDetailsArtifactTypeName,ProjectPName, ProjectPNameDisplay);
        }

        /// <summary>
        /// Visible ribbon alias that reuses the project Name insertion.
        /// </summary>
        private void btnProjectName2_Click(object sender, RibbonControlEventArgs e)
        {
            btnProjectName_Click(sender, e);
        }

        private void button2_Click(object sender, RibbonControlEventArgs e)
        {

        }

        /// <summary>
        /// Visible "Module Map" button that forwards to the snapshot insertion.
        /// </summary>
        private void button3_Click(object sender, RibbonControlEventArgs e)
        {
            btnProjectImage_Click(sender, e);
        }


        /// <summary>
        /// Project-level percentage and count buttons all go through InsertPropertyContainer with
        /// the project report type and their PName and display label.
        /// </summary>
        private void btnProjectPercentConsistency_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityProjectArtifactTypeName,PercentConsistencyPName, PercentConsistencyPNameDisplay);
        }

        private void btnProjectPercentTraceability_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityProjectArtifactTypeName, PercentTraceabilityPName, PercentTraceabilityPNameDisplay);
        }

        /// <summary>
        /// Builds "Meta($TRC_SEP$)Value($TRC_SEP$)&lt;valueMeta&gt;($TRC_SEP$)&lt;guid&gt;",
        /// appends sourceTargetParameter unchanged, and inserts it titled with DisplayMeta. With
        /// the default empty argument there is no fifth field. With SourceParameter the identifier
        /// ends in "($TRC_SEP$)($TRC_PARM$)0".
        /// </summary>
        private void InsertPropertyContainer(string artifactType, string valueMeta, string DisplayMeta, string sourceTargetParameter = "")
        {
                string identifier = string.Empty;

                //Meta
                identifier = string.Empty;
                identifier = string.Format(idendifierCodeFormat, "Meta", "Value", valueMeta, Guid.NewGuid().ToString());

                identifier += sourceTargetParameter;
                InsertElement(artifactType, identifier, DisplayMeta, false);

        }

        /// <summary>
        /// Chart insertion. It picks an element list by comparing artifactType case-insensitively
        /// against the module, project and trace element types. Any other type keeps the empty
        /// list. It then asks the user to choose elements and inserts a chart control whose
        /// identifier carries those choices. Failures show the generic warning and are logged.
        /// </summary>
        private void InsertChartContainer(string artifactType, string title)
        {
            string projectChartIdentifier = "Chart ";
            GenericElementSelctionWindow genericWindow = null;
            try
            {
                List<string> ElementItems = new List<string>();

                if (string.Compare(artifactType, TraceabilityModuleArtifactTypeName, true) == 0)
                {
                    ElementItems = GetAllElementsForModules(true);
                }

                if (string.Compare(artifactType, TraceabilityProjectArtifactTypeName, true) == 0)
                {
                    ElementItems = GetAllElementsForProject(true);
                }

                if (string.Compare(artifactType, TraceabilityTraceElementArtifactTypeName, true) == 0)
                {
                    ElementItems = GetAllElementsForTraces();
                }

                genericWindow = new GenericElementSelctionWindow();

                genericWindow.Init(ElementItems);

                var result = genericWindow.ShowDialog();

                // Only an explicit confirmation proceeds. Confirming with nothing chosen still
                // inserts a chart, with an empty parameters field.
                if (result.HasValue && result.Value)
                {
                    //storing its parameters
                    string parameters = string.Empty;
                    string separator = string.Empty;

                    // Each entry is "<property>¬<label>", joined by ParameterSeparatorChar. For
                    // example, two choices give "PercentConsistency¬Percent
                    // Consistency($TRC_PARM$)PercentTraceability¬Percent Traceability". The
                    // separator is empty before the first entry, so there is no leading token.
                    foreach (string element in genericWindow.SelectedElements)
                    {
                        parameters += separator + GetPropertyValue(element) + "¬" + element;
                        separator = ParameterSeparatorChar;
                    }

                    var projectChartIdentifierImg = string.Empty;

                    // Chart identifiers keep the requested artifactType in their third field,
                    // followed by the separator and the parameter list as a fifth field.
                    projectChartIdentifierImg = string.Format(idendifierCodeFormat, "Chart", "Chart Artifact",
                        artifactType, Guid.NewGuid().ToString());

                    projectChartIdentifierImg = projectChartIdentifierImg + characterSeparator + parameters;

                    // The container is always the project report type, and the type that was asked
                    // for travels only inside the identifier. generateChart is true and
                    // includeRepetitive is false, and the title becomes "Chart " plus the given
                    // title.
                    InsertElement(TraceabilityProjectArtifactTypeName, projectChartIdentifierImg, projectChartIdentifier + title, true, false);


                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(Resources.GENERICERRORMESSAGETOCREATECONTROL,
                    Resources.APPTRACEABILITYAPP, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                CoreLog.GetInstance().WriteException(ex);
            }
            finally
            {
                // InsertElement has usually already cleared vstoDocument. This check covers a
                // failure before it ran.
                if (vstoDocument != null)
                {
                    vstoDocument.Dispose();
                    vstoDocument = null;
                }

                if (genericWindow != null)
                {
                    genericWindow = null;
                }
            }
        }

        /// <summary>
        /// Labels for the project selection dialog, in display order, which is also the table
        /// column order. For charts, the non-numeric name, description and module-map entries are
        /// left out, leaving eight entries.
        /// </summary>
        private List<string> GetAllElementsForProject(bool isForChart = false)
        {
            List<string> Elements = new List<string>();
            if (!isForChart)
            {
                Elements.Add(titleProjectName);
                Elements.Add(titleProjectDescription);
                Elements.Add(ModuleMapName);
            }
            Elements.Add(PercentConsistencyPNameDisplay);
            Elements.Add(PercentTraceabilityPNameDisplay);
            Elements.Add(NumberOfTracesPNameDisplay);
            Elements.Add(NumberOfInconsistentTracesPNameDisplay);
            Elements.Add(NumberOfTracesConsistentPNameDisplay);
            Elements.Add(NumberOfWorkproductsPNameDisplay);
            Elements.Add(NumberOfWorkproductsDistinctTracedPNameDisplay);
            Elements.Add(NumberOfWorkproductsDistinctNotTracedPNameDisplay);

            return Elements;
        }

        /// <summary>
        /// Module labels. For charts, name, description and last-evaluation time are left out,
        /// leaving the four numeric trace values.
        /// </summary>
        private List<string> GetAllElementsForModules(bool isForChart = false)
        {
            List<string> Elements = new List<string>();
            if (!isForChart)
            {
                Elements.Add(titleModuleName);
                Elements.Add(titleModuleDescription);
                Elements.Add(LastConsistencyEvaluationPNameDisplay);
            }
            Elements.Add(SuspiciousLinksPercentPNameDisplay);
            Elements.Add(TotalTracesPNameDisplay);
            Elements.Add(InconsistentTracesPNameDisplay);
            Elements.Add(ConsistentTracesPNameDisplay);

            return Elements;
        }

        /// <summary>
        /// Fixed list of four trace fields offered by the trace-element branch of
        /// InsertChartContainer, in a fixed order.
        /// </summary>
        private List<string> GetAllElementsForTraces()
        {
            List<string> Elements = new List<string>()
            {
                IDPNameDisplay,
                StatePNameDisplay,
                StateDescriptionPName,
                RelationshipKindPName
            };

            return Elements;
        }

        /// <summary>
        /// True for the five name, description and module-map labels, compared case-insensitively.
        /// These get the Artifact identifier layout, and every other label, including an unknown
        /// one, gets the Meta layout.
        /// </summary>
        private bool IsArtifactElement(string elementValue)
        {
            if (string.Compare(elementValue, titleProjectName, true) == 0)
            {
                return true;
            }

            if (string.Compare(elementValue, titleProjectDescription, true) == 0)
            {
                return true;
            }
            if (string.Compare(elementValue, ModuleMapName, true) == 0)
            {
                return true;
            }

            if (string.Compare(elementValue, titleModuleDescription, true) == 0)
            {
                return true;
            }

            if (string.Compare(elementValue, titleModuleName, true) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps a display label back to its property name with case-insensitive comparisons checked
        /// in order. For example, "number of traces" returns "NumberOfTraces". Project and module
        /// names both return "Name", and both descriptions return DescriptionPName. A label not
        /// listed returns string.Empty, which produces an identifier field with no text.
        /// </summary>
        private string GetPropertyValue(string elementValue)
        {
            if (string.Compare(elementValue, titleProjectName, true) == 0)
            {
                return "Name";
            }

            if (string.Compare(elementValue, titleProjectDescription, true) == 0)
            {
                return DescriptionPName;
            }

            if (string.Compare(elementValue, titleModuleDescription, true) == 0)
            {
                return DescriptionPName;
            }

            if (string.Compare(elementValue, titleModuleName, true) == 0)
            {
                return "Name";
            }

            if (string.Compare(elementValue, ModuleMapName, true) == 0)
            {
                return "Snapshot";
            }
            
            if (string.Compare(elementValue, PercentConsistencyPNameDisplay, true) == 0)
            {
                return PercentConsistencyPName;
            }
            if (string.Compare(elementValue, PercentTraceabilityPNameDisplay, true) == 0)
            {
                return PercentTraceabilityPName;
            }
            if (string.Compare(elementValue, NumberOfTracesPNameDisplay, true) == 0)
            {
                return NumberOfTracesPName;
            }
            if (string.Compare(elementValue, NumberOfInconsistentTracesPNameDisplay, true) == 0)
            {
                return NumberOfInconsistentTracesPName;
            }
            if (string.Compare(elementValue, NumberOfTracesConsistentPNameDisplay, true) == 0)
            {
                return NumberOfTracesConsistentPName;
            }
            if (string.Compare(elementValue, NumberOfWorkproductsPNameDisplay, true) == 0)
            {
                return NumberOfWorkproductsPName;
            }
            if (string.Compare(elementValue, NumberOfWorkproductsDistinctTracedPNameDisplay, true) == 0)
            {
                return NumberOfWorkproductsDistinctTracedPName;
            }
            if (string.Compare(elementValue, NumberOfWorkproductsDistinctNotTracedPNameDisplay, true) == 0)
            {
                return NumberOfWorkproductsDistinctNotTracedPName;
            }
            if (string.Compare(elementValue, SuspiciousLinksPercentPNameDisplay, true) == 0)
            {
                return SuspiciousLinksPercentPName;
            }
            if (string.Compare(elementValue, LastConsistencyEvaluationPNameDisplay, true) == 0)
            {
                return LastConsistencyEvaluationPName;
            }
            if (string.Compare(elementValue, TotalTracesPNameDisplay, true) == 0)
            {
                return TotalTracesPName;
            }
            if (string.Compare(elementValue, InconsistentTracesPNameDisplay, true) == 0)
            {
                return InconsistentTracesPName;
            }
            if (string.Compare(elementValue, ConsistentTracesPNameDisplay, true) == 0)
            {
                return ConsistentTracesPName;
            }

            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Inserts the project NumberOfTraces value under the project report type, titled with its
        /// display label.
        /// </summary>
        private void btnProjectNumberOfTraces_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityProjectArtifactTypeName, NumberOfTracesPName, NumberOfTracesPNameDisplay);
        }

        private void btnProjectNumberOfInconsistentTraces_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityProjectArtifactTypeName, NumberOfInconsistentTracesPName, NumberOfInconsistentTracesPNameDisplay);
        }

        private void btnProjectNumberOfTracesConsistent_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityProjectArtifactTypeName, NumberOfTracesConsistentPName, NumberOfTracesConsistentPNameDisplay);
        }

        private void btnProjectNumberOfWorkproducts_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityProjectArtifactTypeName, NumberOfWorkproductsPName, NumberOfWorkproductsPNameDisplay);
        }

        private void btnProjectNumberOfWorkproductsDistinctTraced_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityProjectArtifactTypeName, NumberOfWorkproductsDistinctTracedPName, NumberOfWorkproductsDistinctTracedPNameDisplay);
        }

        private void btnProjectNumberOfWorkproductsDistinctNotTraced_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityProjectArtifactTypeName, NumberOfWorkproductsDistinctNotTracedPName, NumberOfWorkproductsDistinctNotTracedPNameDisplay);
        }

        /// <summary>
        /// Hidden "Other options" button that forwards to the project multi-select handler.
        /// </summary>
        private void btnProjectOthers_Click(object sender, RibbonControlEventArgs e)
        {
            btnProjectOther_Click(sender, e);
        }

        private void btnModuleName2_Click(object sender, RibbonControlEventArgs e)
        {
            btnModuleName_Click(sender, e);
        }

        private void btnModuleDescription2_Click(object sender, RibbonControlEventArgs e)
        {
            btnModuleDescription_Click(sender, e);
        }
        
        private void btnModuleTraces2_Click(object sender, RibbonControlEventArgs e)
        {
            btnTraces_Click(sender, e);
        }
        /// <summary>
        /// Visible alias for the module details Project insertion.
        /// </summary>
        private void btnModuleDetailsProject2_Click(object sender, RibbonControlEventArgs e)
        {
            btnModuleDetailsProject_Click(sender, e);
        }

        private void btnModuleDetailsServer2_Click(object sender, RibbonControlEventArgs e)
        {
            btnModuleDetailsServer_Click(sender, e);
        }

        /// <summary>
        /// Module details Server value, under the module details report type.
        /// </summary>
        private void btnModuleDetailsServer_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityModuleDetailsArtifactTypeName, ServerPName, ServerPNameDisplay);

        }

        /// <summary>
        /// Module details TotalItems value, with no source/target flag.
        /// </summary>
        private void btnModuleDetailsTotalItems_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityModuleDetailsArtifactTypeName, TotalItemsPName, TotalItemsPNameDisplay);

        }
        
        private void btnModuleOthers2_Click(object sender, RibbonControlEventArgs e)
        {
            btnModuleOthers_Click(sender, e);
        }

        /// <summary>
        /// Trace State value under the trace details report type. btnState2_Click forwards here.
        /// </summary>
        private void btnState_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTracesArtifactTypeName, StatePName, StatePNameDisplay);

        }

        /// <summary>
        /// Trace StateDescription value, titled "State Description".
        /// </summary>
        private void btnStateDescription_Click(object sender, RibbonControlEventArgs e)
        {

            InsertPropertyContainer(TraceabilityTracesArtifactTypeName, StateDescriptionPName, StateDescriptionPNameDisplay);
        }

        /// <summary>
        /// Trace RelationshipKind value. The visible alias btnRelationshipKind2 is labelled "Type".
        /// </summary>
        private void btnRelationshipKind_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTracesArtifactTypeName, RelationshipKindPName, RelationshipKindPNameDisplay);
        }

        private void btnState2_Click(object sender, RibbonControlEventArgs e)
        {
            btnState_Click(sender, e);
        }

        private void btnStateDescription2_Click(object sender, RibbonControlEventArgs e)
        {
            btnStateDescription_Click(sender, e);
        }
        private void btnRelationshipKind2_Click(object sender, RibbonControlEventArgs e)
        {
            btnRelationshipKind_Click(sender, e);
        }

        /// <summary>
        /// Hidden "Other options" button in the Trace group that forwards to btnOther_Click.
        /// </summary>
        private void btnTraceOthers2_Click(object sender, RibbonControlEventArgs e)
        {
            btnOther_Click(sender, e);
        }

        /// <summary>
        /// Follows btnModuleOthers_Click step for step: the module element list, module report type
        /// identifiers and PrintBlock section, and the same fallback when there is no selection.
        /// </summary>
        private void btnOther_Click(object sender, RibbonControlEventArgs e)
        {
            vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            GenericElementSelctionWindow genericWindow = null;
            try
            {

                genericWindow = new GenericElementSelctionWindow();
                Selection TextSelected = Globals.ThisAddIn.Application.Selection;

                if (TextSelected == null)
                {
                    try
                    {
                        object startOffset = 1;
                        object endOffset = 1;
                        Globals.ThisAddIn.Application.ActiveDocument.Range(ref startOffset, ref endOffset).Select();
                        TextSelected = Globals.ThisAddIn.Application.Selection;
                    }
                    catch (Exception ex)
                    {
                        CoreLog.GetInstance().WriteException(ex);
                    }
                }

                genericWindow.Init(GetAllElementsForModules());

                var result = genericWindow.ShowDialog();

                if (result.HasValue && result.Value)
                {
                    List<string> selectedElements = genericWindow.SelectedElements;

                    if (selectedElements != null && selectedElements.Count > 0)
                    {
                        if (chckBoxTabular.Checked)
                        {
                            var table = vstoDocument.Tables.Add(TextSelected.Range, 2, selectedElements.Count());
                            try
                            {
                                object EstiloTabla = "List Table 3 - Accent 1";
                                table.set_Style(ref EstiloTabla);
                            }
                            catch { }
                            foreach (Microsoft.Office.Interop.Word.Cell localCell in table.Rows[1].Cells)
                            {
                                localCell.Range.Text = selectedElements.ElementAt(localCell.ColumnIndex - 1);
                            }

                            int noCellIteration = 0;
                            int startOffset = 0;
                            int endOffset = 0;
                            string title;

                            foreach (Microsoft.Office.Interop.Word.Cell localCell in table.Rows[2].Cells)
                            {
                                localCell.Select();
                                if (!IsArtifactElement(selectedElements.ElementAt(localCell.ColumnIndex - 1)))
                                {
                                    title = string.Format(idendifierCodeFormat, "Meta", "Value",
                                        GetPropertyValue(selectedElements.ElementAt(localCell.ColumnIndex - 1)),
                                        Guid.NewGuid().ToString());
                                }
                                else
                                {
                                    title = string.Format(idendifierCodeFormat, "Artifact",
                                        GetPropertyValue(selectedElements.ElementAt(localCell.ColumnIndex - 1)),
                                        TraceabilityModuleArtifactTypeName, Guid.NewGuid().ToString());
                                }


                                var newDocumentControl = vstoDocument.Controls.AddRichTextContentControl(TextSelected.Range, title);
                                newDocumentControl.Title = selectedElements.ElementAt(localCell.ColumnIndex - 1);
                                newDocumentControl.LockContents = false;
                                newDocumentControl.PlaceholderText = selectedElements.ElementAt(localCell.ColumnIndex - 1);
                                newDocumentControl.Tag = title;

                                if (noCellIteration == 0)
                                {
                                    startOffset = localCell.Range.Start;
                                }

                                noCellIteration++;

                                if (noCellIteration == selectedElements.Count())
                                {
                                    endOffset = localCell.Range.End;
                                }
                            }

                            string repetitiveTitle = string.Format(idendifierCodeFormat, "PrintBlock", "AllContent",
                                TraceabilityModuleArtifactTypeName, Guid.NewGuid().ToString());

                            object rangeStart = startOffset;
                            object rangeEnd = endOffset;
                            Microsoft.Office.Interop.Word.Range newRange = vstoDocument.Range(ref rangeStart, ref rangeEnd);

                            if (newRange != null)
                            {
                                newRange.Select();
                            }
                            wdContentControlRepeatingSection =
                                vstoDocument.Controls.AddContentControl(repetitiveTitle, WdContentControlType.wdContentControlRepeatingSection);
                            wdContentControlRepeatingSection.Title = TraceabilityModuleArtifactTypeName;
                            wdContentControlRepeatingSection.LockContents = false;

                            wdContentControlRepeatingSection.Tag = repetitiveTitle;

                        }
                        else
                        {
                            string identifier;


                            string parameters = "";
                            foreach (string title in selectedElements)
                            {
                                identifier = string.Empty;

                                identifier = string.Format(idendifierCodeFormat, "Meta", "Value", title,
                                    Guid.NewGuid().ToString());

                                identifier = identifier + characterSeparator + parameters;
                                InsertElement(TraceabilityModuleArtifactTypeName, identifier, title);
                                try
                                {
                                    TextSelected.MoveRight();
                                    TextSelected.MoveRight();
                                }
                                catch (Exception ex)
                                {
                                    CoreLog.GetInstance().WriteException(ex);
                                }

                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(Resources.GENERICERRORMESSAGETOCREATECONTROL,
                    Resources.APPTRACEABILITYAPP, MessageBoxButton.OK, MessageBoxImage.Warning);
                CoreLog.GetInstance().WriteException(ex);
            }
            finally
            {
                if (vstoDocument != null)
                {
                    vstoDocument.Dispose();
                    vstoDocument = null;
                }

                if (genericWindow != null)
                {
                    genericWindow = null;
                }
            }
        }
        /// <summary>
        /// Trace chart: the trace details type is passed both as the artifact type and as the title
        /// suffix.
        /// </summary>
        private void btnChart_Click(object sender, RibbonControlEventArgs e)
        {
            InsertChartContainer(TraceabilityTracesArtifactTypeName, TraceabilityTracesArtifactTypeName);
        }

        private void btnProjectChart2_Click(object sender, RibbonControlEventArgs e)
        {
            btnProjectCharts_Click(sender, e);
        }

        private void btnModuleChart2_Click(object sender, RibbonControlEventArgs e)
        {
            btnModuleChart_Click(sender, e);
        }

        private void btnTracesChart2_Click(object sender, RibbonControlEventArgs e)
        {
            btnChart_Click(sender, e);
        }

        /// <summary>
        /// Project chart: InsertChartContainer offers the numeric project labels and titles the
        /// control "Chart Traceability Project Report Type".
        /// </summary>
        private void btnProjectCharts_Click(object sender, RibbonControlEventArgs e)
        {
            InsertChartContainer(TraceabilityProjectArtifactTypeName, TraceabilityProjectArtifactTypeName);
        }

        /// <summary>
        /// Module chart: offers the four numeric module labels.
        /// </summary>
        private void btnModuleChart_Click(object sender, RibbonControlEventArgs e)
        {
            InsertChartContainer(TraceabilityModuleArtifactTypeName, TraceabilityModuleArtifactTypeName);
        }

        private void btnModuleDetailsTotalItems2_Click(object sender, RibbonControlEventArgs e)
        {
            btnModuleDetailsTotalItems_Click(sender, e);
        }

        private void btnTraceMatrix2_Click(object sender, RibbonControlEventArgs e)
        {
            InsertMatrix();
        }

        /// <summary>
        /// Builds "Matrix($TRC_SEP$)Matrix Element($TRC_SEP$)Traceability Trace Element Details
        /// Report Type($TRC_SEP$)&lt;guid&gt;($TRC_SEP$)State". It then inserts this with isMatrix
        /// true, so no table is used and the four matrix controls follow.
        /// </summary>
        private void InsertMatrix()
        {
            string parameter = "State"; 

            string identifier = string.Format(idendifierCodeFormat, "Matrix", "Matrix Element", TraceabilityTraceElementArtifactTypeName,
                Guid.NewGuid().ToString());

            identifier += characterSeparator + parameter;
            InsertElement(TraceabilityProjectArtifactTypeName, identifier, "Matrix", false, false, true);
        }

        private void btnTraceMatrix_Click(object sender, RibbonControlEventArgs e)
        {
            InsertMatrix();
        }

        /// <summary>
        /// Opens Windows Explorer with the log path from CoreLog, passed as the only argument.
        /// </summary>
        private void btnLog_Click(object sender, RibbonControlEventArgs e)
        {
            System.Diagnostics.Process.Start("explorer.exe", CoreLog.GetInstance().GetLogPath());
        }

        /// <summary>
        /// Wraps the selection in a project-level repeating section titled "Project Iterator".
        /// </summary>
        private void btnProjectIterator_Click(object sender, RibbonControlEventArgs e)
        {
            SetRepetitive(TraceabilityProjectArtifactTypeName, "Project Iterator");
        }

        

        /// <summary>
        /// Wraps the current selection in a repeating section. The selection is accepted when its
        /// range has no content controls or when ValidateRange passes. Otherwise a warning is shown
        /// and nothing is created. The control's name always uses the project report type with one
        /// GUID. The Tag is then replaced by a PrintBlock identifier for artifactType with a second
        /// GUID, and the title is set to titleElement.
        /// </summary>
        private void SetRepetitive(string artifactType, string titleElement)
        {
            try
            {
                vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
                var selectedRange = Globals.ThisAddIn.Application.Selection;

                // The null-conditional checks accept a missing range or a missing or empty control
                // list. ValidateRange runs only when the range already holds controls.
                if ((selectedRange != null &&
                     (selectedRange.Range?.ContentControls == null || selectedRange.Range?.ContentControls?.Count == 0 || ValidateRange(selectedRange.Range))))
                {
                    wdContentControlRepeatingSection =
                        vstoDocument.Controls.AddContentControl(string.Format(idendifierCodeFormat, "PrintBlock", "AllContent", TraceabilityProjectArtifactTypeName, Guid.NewGuid().ToString()),
                            WdContentControlType.wdContentControlRepeatingSection);

                }
                else
                {
                    MessageBoxResult result = MessageBox.Show(Resources.ERRORMESSAGEINVALID,
                        Resources.APPTRACEABILITYAPP, MessageBoxButton.OK, MessageBoxImage.Warning
                        );
                    // Clearing the shared field makes the tag and title block below skip this
                    // call, rather than editing an earlier section.
                    wdContentControlRepeatingSection = null;
                }
                if (wdContentControlRepeatingSection != null)
                {
                    wdContentControlRepeatingSection.Tag = string.Format(idendifierCodeFormat, "PrintBlock", "AllContent",
                        artifactType, Guid.NewGuid().ToString());
                    wdContentControlRepeatingSection.Title = titleElement;
                    wdContentControlRepeatingSection.LockContents = false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(Resources.GENERICERRORMESSAGETOCREATECONTROL,
                   Resources.APPTRACEABILITYAPP, MessageBoxButton.OK, MessageBoxImage.Warning);
                CoreLog.GetInstance().WriteException(ex);
            }
            finally
            {
                if (vstoDocument != null)
                {
                    vstoDocument.Dispose();
                    vstoDocument = null;
                }
            }
        }

        /// <summary>
        /// Returns false when any content control in the range is a repeating section whose end is
        /// at or after the range's end. For example, a range of 10–50 with a section of 5–60 fails,
        /// because 50 &lt;= 60. A section of 15–40 inside that range passes. A null range counts as
        /// valid.
        /// </summary>
        private bool ValidateRange(Microsoft.Office.Interop.Word.Range range)
        {
            bool isValid = true;
            if (range != null)
            {
                foreach (Microsoft.Office.Interop.Word.ContentControl contentControl in range.ContentControls)
                {
                    if (range.End <= contentControl.Range.End && contentControl.Type == WdContentControlType.wdContentControlRepeatingSection)
                    {
                        isValid = false;
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Module-level repeating section titled "Module Iterator".
        /// </summary>
        private void btnModule_Click(object sender, RibbonControlEventArgs e)
        {
            SetRepetitive(TraceabilityModuleArtifactTypeName, "Module Iterator");
        }

        /// <summary>
        /// Trace-level repeating section titled "Trace Iterator".
        /// </summary>
        private void traceIterator_Click(object sender, RibbonControlEventArgs e)
        {
            SetRepetitive(TraceabilityTracesArtifactTypeName, "Trace Iterator");
        }

        /// <summary>
        /// The Source and Target document buttons differ only in property, title, and
        /// SourceParameter versus TargetParameter. Each tags a module details value with the side
        /// flag as the fifth field.
        /// </summary>
        private void btnModuleSourceServer_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityModuleDetailsArtifactTypeName, ServerPName,"Source.Server Name", SourceParameter);
        }

        private void btnModuleSourceProject_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityModuleDetailsArtifactTypeName, ProjectPName, "Source.Project Name", SourceParameter);

        }

        private void btnModuleSourceDocument_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityModuleDetailsArtifactTypeName, ModulePName, "Source.Document Name", SourceParameter);

        }

        private void btnModuleTotalSourceItem_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityModuleDetailsArtifactTypeName, TotalItemsPName,"Source.TotalItems", SourceParameter);

        }

        /// <summary>
        /// Target-side counterpart of btnModuleSourceServer_Click; the Tag ends with
        /// "($TRC_PARM$)1".
        /// </summary>
        private void brnModuleTargetServer_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityModuleDetailsArtifactTypeName, ServerPName, "Target.Server Name", TargetParameter);

        }

        private void btnModuleTargetProject_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityModuleDetailsArtifactTypeName, ProjectPName, "Target.Project Name", TargetParameter);

        }

        private void btnModuleTargetDocument_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityModuleDetailsArtifactTypeName, ModulePName, "Target.Document Name", TargetParameter);

        }

        private void BtnModuleTotalTargetItems_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityModuleDetailsArtifactTypeName, TotalItemsPName, "Target.TotalItems", TargetParameter);

        }

        /// <summary>
        /// Trace element values for the source workproduct. Each uses the trace element report type
        /// and ends its Tag with the "0" side flag.
        /// </summary>
        private void btnSourceID_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, CodePName, "Source.Code", SourceParameter);

        }

        private void btnSourceName_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, DescriptionPName, "Source.Description", SourceParameter);

        }

        /// <summary>
        /// Target workproduct values end their Tag with the "1" side flag.
        /// </summary>
        private void btnTargetId_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, CodePName, "Target.Code", TargetParameter);

        }

        private void btnTargetName_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, DescriptionPName, "Target.Description", TargetParameter);

        }

        /// <summary>
        /// Trace ID value titled "Trace Identifier", with no side flag.
        /// </summary>
        private void button4_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTracesArtifactTypeName, IDPName, "Trace Identifier");

        }

        /// <summary>
        /// Trace description value, with TraceDescriptionPName as the property.
        /// </summary>
        private void btnTraceDescription_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTracesArtifactTypeName, TraceDescriptionPName, "Trace Description");

        }

        /// <summary>
        /// IsTextual flag of the target workproduct. btnSourceIsTextual_Click is the source-side
        /// twin.
        /// </summary>
        private void btnTargetIsTextual_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, IsTextualPName, "Target.IsTextual", TargetParameter);

        }

        private void btnSourceIsTextual_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, IsTextualPName, "Source.IsTextual", SourceParameter);

        }

        /// <summary>
        /// Source workproduct creation date, tagged with the source flag. The target-side date
        /// buttons mirror it.
        /// </summary>
        private void btnSourceCreationDate_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, CreationDatePName, "Source.CreationDate", SourceParameter);
            
        }

        private void btnSourceModificationDate_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, ModificationDatePName, "Source.ModificationDate", SourceParameter);


        }

        private void btnSourceAuthor_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, AuthorPName, "Source.Author", SourceParameter);

        }

        private void btnTargetCreationDate_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, CreationDatePName, "Target.CreationDate", TargetParameter);

        }

        private void btnTargetModificationDate_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, ModificationDatePName, "Target.ModificationDate", TargetParameter);

        }

        private void btnTargetAuthor_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPropertyContainer(TraceabilityTraceElementArtifactTypeName, AuthorPName, "Target.Author", TargetParameter);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated layout. The single tab carries six groups in order: General Options
        /// (hidden), Project, Module, Trace, Chart and Configuration. menuProject, menu1, menu2 and
        /// several "Other options", matrix and trace-chart buttons are created hidden, so most of
        /// their handlers are reached through visible alias buttons. RibbonType ties the ribbon to
        /// Word document windows. Layout is suspended while items are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            RibbonDropDownItem barChartItem = Factory.CreateRibbonDropDownItem();
            RibbonDropDownItem pieChartItem = Factory.CreateRibbonDropDownItem();
            RibbonDropDownItem lineChartItem = Factory.CreateRibbonDropDownItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceabilityRibbon));
            TraceabilityDocumentation = Factory.CreateRibbonTab();
            group1 = Factory.CreateRibbonGroup();
            chckBoxTabular = Factory.CreateRibbonCheckBox();
            ddlChartType = Factory.CreateRibbonDropDown();
            group2 = Factory.CreateRibbonGroup();
            menuProject = Factory.CreateRibbonMenu();
            btnProjectName = Factory.CreateRibbonButton();
            button2 = Factory.CreateRibbonButton();
            btnProjectImage = Factory.CreateRibbonButton();
            btnProjectCharts = Factory.CreateRibbonButton();
            btnProjectName2 = Factory.CreateRibbonButton();
            btnProjectDescription = Factory.CreateRibbonButton();
            button3 = Factory.CreateRibbonButton();
            menu4 = Factory.CreateRibbonMenu();
            menu5 = Factory.CreateRibbonMenu();
            btnProjectNumberOfTraces = Factory.CreateRibbonButton();
            btnProjectNumberOfTracesConsistent = Factory.CreateRibbonButton();
            btnProjectNumberOfInconsistentTraces = Factory.CreateRibbonButton();
            btnProjectPercentConsistency = Factory.CreateRibbonButton();
            menu6 = Factory.CreateRibbonMenu();
            btnProjectNumberOfWorkproducts = Factory.CreateRibbonButton();
            btnProjectNumberOfWorkproductsDistinctTraced = Factory.CreateRibbonButton();
            btnProjectNumberOfWorkproductsDistinctNotTraced = Factory.CreateRibbonButton();
            btnProjectPercentTraceability = Factory.CreateRibbonButton();
            btnProjectIterator = Factory.CreateRibbonButton();
            btnProjectOthers = Factory.CreateRibbonButton();
            group3 = Factory.CreateRibbonGroup();
            menu1 = Factory.CreateRibbonMenu();
            btnModuleName = Factory.CreateRibbonButton();
            btnModuleDescription = Factory.CreateRibbonButton();
            btnTraces = Factory.CreateRibbonButton();
            mnModule = Factory.CreateRibbonMenu();
            btnModuleDetailsProject = Factory.CreateRibbonButton();
            btnModuleDetailsServer = Factory.CreateRibbonButton();
            btnModuleDetailsTotalItems = Factory.CreateRibbonButton();
            btnModuleOthers = Factory.CreateRibbonButton();
            btnModuleChart = Factory.CreateRibbonButton();
            btnModuleName2 = Factory.CreateRibbonButton();
            btnModuleDescription2 = Factory.CreateRibbonButton();
            btnModuleTraces2 = Factory.CreateRibbonButton();
            menu3 = Factory.CreateRibbonMenu();
            menu7 = Factory.CreateRibbonMenu();
            btnModuleSourceServer = Factory.CreateRibbonButton();
            btnModuleSourceProject = Factory.CreateRibbonButton();
            btnModuleSourceDocument = Factory.CreateRibbonButton();
            btnModuleTotalSourceItem = Factory.CreateRibbonButton();
            menu8 = Factory.CreateRibbonMenu();
            brnModuleTargetServer = Factory.CreateRibbonButton();
            btnModuleTargetProject = Factory.CreateRibbonButton();
            btnModuleTargetDocument = Factory.CreateRibbonButton();
            BtnModuleTotalTargetItems = Factory.CreateRibbonButton();
            btnModule = Factory.CreateRibbonButton();
            btnModuleOthers2 = Factory.CreateRibbonButton();
            group4 = Factory.CreateRibbonGroup();
            menu2 = Factory.CreateRibbonMenu();
            btnState = Factory.CreateRibbonButton();
            btnStateDescription = Factory.CreateRibbonButton();
            btnRelationshipKind = Factory.CreateRibbonButton();
            btnOther = Factory.CreateRibbonButton();
            btnChart = Factory.CreateRibbonButton();
            btnTraceMatrix = Factory.CreateRibbonButton();
            button4 = Factory.CreateRibbonButton();
            btnRelationshipKind2 = Factory.CreateRibbonButton();
            btnTraceDescription = Factory.CreateRibbonButton();
            btnState2 = Factory.CreateRibbonButton();
            btnStateDescription2 = Factory.CreateRibbonButton();
            menu9 = Factory.CreateRibbonMenu();
            menu10 = Factory.CreateRibbonMenu();
            btnSourceID = Factory.CreateRibbonButton();
            btnSourceName = Factory.CreateRibbonButton();
            btnSourceIsTextual = Factory.CreateRibbonButton();
            btnSourceCreationDate = Factory.CreateRibbonButton();
            btnSourceModificationDate = Factory.CreateRibbonButton();
            btnSourceAuthor = Factory.CreateRibbonButton();
            menu11 = Factory.CreateRibbonMenu();
            btnTargetId = Factory.CreateRibbonButton();
            btnTargetName = Factory.CreateRibbonButton();
            btnTargetIsTextual = Factory.CreateRibbonButton();
            btnTargetCreationDate = Factory.CreateRibbonButton();
            btnTargetModificationDate = Factory.CreateRibbonButton();
            btnTargetAuthor = Factory.CreateRibbonButton();
            btnTraceMatrix2 = Factory.CreateRibbonButton();
            traceIterator = Factory.CreateRibbonButton();
            btnTraceOthers2 = Factory.CreateRibbonButton();
            group5 = Factory.CreateRibbonGroup();
            btnProjectChart2 = Factory.CreateRibbonButton();
            btnModuleChart2 = Factory.CreateRibbonButton();
            btnTracesChart2 = Factory.CreateRibbonButton();
            group6 = Factory.CreateRibbonGroup();
            btnLog = Factory.CreateRibbonButton();
            TraceabilityDocumentation.SuspendLayout();
            group1.SuspendLayout();
            group2.SuspendLayout();
            group3.SuspendLayout();
            group4.SuspendLayout();
            group5.SuspendLayout();
            group6.SuspendLayout();
            SuspendLayout();
            // 
            // TraceabilityDocumentation
            // 
            TraceabilityDocumentation.Groups.Add(group1);
            TraceabilityDocumentation.Groups.Add(group2);
            TraceabilityDocumentation.Groups.Add(group3);
            TraceabilityDocumentation.Groups.Add(group4);
            TraceabilityDocumentation.Groups.Add(group5);
            TraceabilityDocumentation.Groups.Add(group6);
            TraceabilityDocumentation.Label = "Traceability Report Plugin";
            TraceabilityDocumentation.Name = "TraceabilityDocumentation";
            // 
            // group1
            // 
            group1.Items.Add(chckBoxTabular);
            group1.Items.Add(ddlChartType);
            group1.Label = "General Options";
            group1.Name = "group1";
            group1.Visible = false;
            // 
            // chckBoxTabular
            // 
            chckBoxTabular.Label = "Table";
            chckBoxTabular.Name = "chckBoxTabular";
            chckBoxTabular.Visible = false;
            // 
            // ddlChartType
            // 
            barChartItem.Image = Resources.Webp_net_resizeimage2;
            barChartItem.Label = "Bar";
            barChartItem.Tag = "Bar";
            pieChartItem.Image = Resources.Webp_net_resizeimage;
            pieChartItem.Label = "Pie";
            pieChartItem.Tag = "Pie";
            lineChartItem.Image = Resources.Custom_Icon_Design_Flatastic_9_Line_chart;
            lineChartItem.Label = "Line";
            lineChartItem.Tag = "Line";
            ddlChartType.Items.Add(barChartItem);
            ddlChartType.Items.Add(pieChartItem);
            ddlChartType.Items.Add(lineChartItem);
            ddlChartType.Label = "Default Chart Type:";
            ddlChartType.Name = "ddlChartType";
            // 
            // group2
            // 
            group2.Items.Add(menuProject);
            group2.Items.Add(btnProjectName2);
            group2.Items.Add(btnProjectDescription);
            group2.Items.Add(button3);
            group2.Items.Add(menu4);
            group2.Items.Add(btnProjectIterator);
            group2.Items.Add(btnProjectOthers);
            group2.Label = "Project";
            group2.Name = "group2";
            // 
            // menuProject
            // 
            menuProject.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            menuProject.Image = Resources.Project;
            menuProject.Items.Add(btnProjectName);
            menuProject.Items.Add(button2);
            menuProject.Items.Add(btnProjectImage);
            menuProject.Items.Add(btnProjectCharts);
            menuProject.ItemSize = RibbonControlSize.RibbonControlSizeLarge;
            menuProject.Label = "Project";
            menuProject.Name = "menuProject";
            menuProject.ShowImage = true;
            menuProject.Visible = false;
            // 
            // btnProjectName
            // 
            btnProjectName.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnProjectName.Image = Resources.Project;
            btnProjectName.Label = "Name";
            btnProjectName.Name = "btnProjectName";
            btnProjectName.ShowImage = true;
            btnProjectName.Click += new RibbonControlEventHandler(btnProjectName_Click);
            // 
            // button2
            // 
            button2.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            button2.Image = Resources.Project;
            button2.Label = "Description";
            button2.Name = "button2";
            button2.ShowImage = true;
            button2.Click += new RibbonControlEventHandler(button2_Click);
            // 
            // btnProjectImage
            // 
            btnProjectImage.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnProjectImage.Image = Resources.Project;
            btnProjectImage.Label = "Module Map";
            btnProjectImage.Name = "btnProjectImage";
            btnProjectImage.ShowImage = true;
            btnProjectImage.Click += new RibbonControlEventHandler(btnProjectImage_Click);
            // 
            // btnProjectCharts
            // 
            btnProjectCharts.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnProjectCharts.Image = Resources.Project;
            btnProjectCharts.Label = "Chart";
            btnProjectCharts.Name = "btnProjectCharts";
            btnProjectCharts.ShowImage = true;
            btnProjectCharts.Click += new RibbonControlEventHandler(btnProjectCharts_Click);
            // 
            // btnProjectName2
            // 
            btnProjectName2.Image = Resources.textual;
            btnProjectName2.Label = "Name";
            btnProjectName2.Name = "btnProjectName2";
            btnProjectName2.ShowImage = true;
            btnProjectName2.Click += new RibbonControlEventHandler(btnProjectName2_Click);
            // 
            // btnProjectDescription
            // 
            btnProjectDescription.Image = Resources.textual;
            btnProjectDescription.Label = "Description";
            btnProjectDescription.Name = "btnProjectDescription";
            btnProjectDescription.ShowImage = true;
            btnProjectDescription.Click += new RibbonControlEventHandler(btnProjectDescription_Click);
            // 
            // button3
            // 
            button3.Image = Resources.photo;
            button3.Label = "Module Map";
            button3.Name = "button3";
            button3.ShowImage = true;
            button3.Click += new RibbonControlEventHandler(button3_Click);
            // 
            // menu4
            // 
            menu4.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            menu4.Image = Resources.Project;
            menu4.Items.Add(menu5);
            menu4.Items.Add(menu6);
            menu4.Label = "Traceability Project Details";
            menu4.Name = "menu4";
            menu4.ShowImage = true;
            // 
            // menu5
            // 
            menu5.Image = Resources.trace;
            menu5.Items.Add(btnProjectNumberOfTraces);
            menu5.Items.Add(btnProjectNumberOfTracesConsistent);
            menu5.Items.Add(btnProjectNumberOfInconsistentTraces);
            menu5.Items.Add(btnProjectPercentConsistency);
            menu5.Label = "Traces";
            menu5.Name = "menu5";
            menu5.ShowImage = true;
            // 
            // btnProjectNumberOfTraces
            // 
            btnProjectNumberOfTraces.Image = Resources.textual;
            btnProjectNumberOfTraces.Label = "Number of Traces";
            btnProjectNumberOfTraces.Name = "btnProjectNumberOfTraces";
            btnProjectNumberOfTraces.ShowImage = true;
            btnProjectNumberOfTraces.Click += new RibbonControlEventHandler(btnProjectNumberOfTraces_Click);
            // 
            // btnProjectNumberOfTracesConsistent
            // 
            btnProjectNumberOfTracesConsistent.Image = Resources.textual;
            btnProjectNumberOfTracesConsistent.Label = "Number of Non-Suspect Traces";
            btnProjectNumberOfTracesConsistent.Name = "btnProjectNumberOfTracesConsistent";
            btnProjectNumberOfTracesConsistent.ShowImage = true;
            btnProjectNumberOfTracesConsistent.Click += new RibbonControlEventHandler(btnProjectNumberOfTracesConsistent_Click);
            // 
            // btnProjectNumberOfInconsistentTraces
            // 
            btnProjectNumberOfInconsistentTraces.Image = Resources.textual;
            btnProjectNumberOfInconsistentTraces.Label = "Number of Suspect Traces";
            btnProjectNumberOfInconsistentTraces.Name = "btnProjectNumberOfInconsistentTraces";
            btnProjectNumberOfInconsistentTraces.ShowImage = true;
            btnProjectNumberOfInconsistentTraces.Click += new RibbonControlEventHandler(btnProjectNumberOfInconsistentTraces_Click);
            // 
            // btnProjectPercentConsistency
            // 
            btnProjectPercentConsistency.Image = Resources.textual;
            btnProjectPercentConsistency.Label = "Percentage of Non-Suspect Traces";
            btnProjectPercentConsistency.Name = "btnProjectPercentConsistency";
            btnProjectPercentConsistency.ShowImage = true;
            btnProjectPercentConsistency.Visible = false;
            btnProjectPercentConsistency.Click += new RibbonControlEventHandler(btnProjectPercentConsistency_Click);
            // 
            // menu6
            // 
            menu6.Image = Resources.Artifact_32x32;
            menu6.Items.Add(btnProjectNumberOfWorkproducts);
            menu6.Items.Add(btnProjectNumberOfWorkproductsDistinctTraced);
            menu6.Items.Add(btnProjectNumberOfWorkproductsDistinctNotTraced);
            menu6.Items.Add(btnProjectPercentTraceability);
            menu6.Label = "Workproducts";
            menu6.Name = "menu6";
            menu6.ShowImage = true;
            // 
            // btnProjectNumberOfWorkproducts
            // 
            btnProjectNumberOfWorkproducts.Image = Resources.textual;
            btnProjectNumberOfWorkproducts.Label = "Number of Workproducts";
            btnProjectNumberOfWorkproducts.Name = "btnProjectNumberOfWorkproducts";
            btnProjectNumberOfWorkproducts.ShowImage = true;
            btnProjectNumberOfWorkproducts.Click += new RibbonControlEventHandler(btnProjectNumberOfWorkproducts_Click);
            // 
            // btnProjectNumberOfWorkproductsDistinctTraced
            // 
            btnProjectNumberOfWorkproductsDistinctTraced.Image = Resources.textual;
            btnProjectNumberOfWorkproductsDistinctTraced.Label = "Number of Traced Workproducts";
            btnProjectNumberOfWorkproductsDistinctTraced.Name = "btnProjectNumberOfWorkproductsDistinctTraced";
            btnProjectNumberOfWorkproductsDistinctTraced.ShowImage = true;
            btnProjectNumberOfWorkproductsDistinctTraced.Click += new RibbonControlEventHandler(btnProjectNumberOfWorkproductsDistinctTraced_Click);
            // 
            // btnProjectNumberOfWorkproductsDistinctNotTraced
            // 
            btnProjectNumberOfWorkproductsDistinctNotTraced.Image = Resources.textual;
            btnProjectNumberOfWorkproductsDistinctNotTraced.Label = "Number of Untraced Workproducts";
            btnProjectNumberOfWorkproductsDistinctNotTraced.Name = "btnProjectNumberOfWorkproductsDistinctNotTraced";
            btnProjectNumberOfWorkproductsDistinctNotTraced.ShowImage = true;
            btnProjectNumberOfWorkproductsDistinctNotTraced.Click += new RibbonControlEventHandler(btnProjectNumberOfWorkproductsDistinctNotTraced_Click);
            // 
            // btnProjectPercentTraceability
            // 
            btnProjectPercentTraceability.Image = Resources.textual;
            btnProjectPercentTraceability.Label = "Percentage of Traced Workproducts";
            btnProjectPercentTraceability.Name = "btnProjectPercentTraceability";
            btnProjectPercentTraceability.ShowImage = true;
            btnProjectPercentTraceability.Click += new RibbonControlEventHandler(btnProjectPercentTraceability_Click);
            // 
            // btnProjectIterator
            // 
            btnProjectIterator.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnProjectIterator.Image = Resources.TProjects;
            btnProjectIterator.Label = "Project Iterator";
            btnProjectIterator.Name = "btnProjectIterator";
            btnProjectIterator.ShowImage = true;
            btnProjectIterator.Click += new RibbonControlEventHandler(btnProjectIterator_Click);
            // 
            // btnProjectOthers
            // 
            btnProjectOthers.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnProjectOthers.Image = Resources.add_row;
            btnProjectOthers.Label = "Other options";
            btnProjectOthers.Name = "btnProjectOthers";
            btnProjectOthers.ShowImage = true;
            btnProjectOthers.Visible = false;
            btnProjectOthers.Click += new RibbonControlEventHandler(btnProjectOthers_Click);
            // 
            // group3
            // 
            group3.Items.Add(menu1);
            group3.Items.Add(btnModuleName2);
            group3.Items.Add(btnModuleDescription2);
            group3.Items.Add(btnModuleTraces2);
            group3.Items.Add(menu3);
            group3.Items.Add(btnModule);
            group3.Items.Add(btnModuleOthers2);
            group3.Label = "Module";
            group3.Name = "group3";
            // 
            // menu1
            // 
            menu1.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            menu1.Image = Resources.Module___Copy;
            menu1.Items.Add(btnModuleName);
            menu1.Items.Add(btnModuleDescription);
            menu1.Items.Add(btnTraces);
            menu1.Items.Add(mnModule);
            menu1.Items.Add(btnModuleOthers);
            menu1.Items.Add(btnModuleChart);
            menu1.ItemSize = RibbonControlSize.RibbonControlSizeLarge;
            menu1.Label = "Module";
            menu1.Name = "menu1";
            menu1.ShowImage = true;
            menu1.Visible = false;
            // 
            // btnModuleName
            // 
            btnModuleName.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnModuleName.Image = Resources.Module___Copy;
            btnModuleName.Label = "Name";
            btnModuleName.Name = "btnModuleName";
            btnModuleName.ShowImage = true;
            btnModuleName.Click += new RibbonControlEventHandler(btnModuleName_Click);
            // 
            // btnModuleDescription
            // 
            btnModuleDescription.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnModuleDescription.Image = Resources.Module___Copy;
            btnModuleDescription.Label = "Description";
            btnModuleDescription.Name = "btnModuleDescription";
            btnModuleDescription.ShowImage = true;
            btnModuleDescription.Click += new RibbonControlEventHandler(btnModuleDescription_Click);
            // 
            // btnTraces
            // 
            btnTraces.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnTraces.Image = Resources.Module___Copy;
            btnTraces.Label = "Traces";
            btnTraces.Name = "btnTraces";
            btnTraces.ShowImage = true;
            btnTraces.Click += new RibbonControlEventHandler(btnTraces_Click);
            // 
            // mnModule
            // 
            mnModule.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            mnModule.Image = Resources.Module___Copy;
            mnModule.Items.Add(btnModuleDetailsProject);
            mnModule.Items.Add(btnModuleDetailsServer);
            mnModule.Items.Add(btnModuleDetailsTotalItems);
            mnModule.Label = "Details";
            mnModule.Name = "mnModule";
            mnModule.ShowImage = true;
            // 
            // btnModuleDetailsProject
            // 
            btnModuleDetailsProject.Image = Resources.Module___Copy;
            btnModuleDetailsProject.Label = "Project";
            btnModuleDetailsProject.Name = "btnModuleDetailsProject";
            btnModuleDetailsProject.ShowImage = true;
            btnModuleDetailsProject.Click += new RibbonControlEventHandler(btnModuleDetailsProject_Click);
            // 
            // btnModuleDetailsServer
            // 
            btnModuleDetailsServer.Image = Resources.Module___Copy;
            btnModuleDetailsServer.Label = "Server";
            btnModuleDetailsServer.Name = "btnModuleDetailsServer";
            btnModuleDetailsServer.ShowImage = true;
            btnModuleDetailsServer.Click += new RibbonControlEventHandler(btnModuleDetailsServer_Click);
            // 
            // btnModuleDetailsTotalItems
            // 
            btnModuleDetailsTotalItems.Image = Resources.Module___Copy;
            btnModuleDetailsTotalItems.Label = "Total Items";
            btnModuleDetailsTotalItems.Name = "btnModuleDetailsTotalItems";
            btnModuleDetailsTotalItems.ShowImage = true;
            btnModuleDetailsTotalItems.Click += new RibbonControlEventHandler(btnModuleDetailsTotalItems_Click);
            // 
            // btnModuleOthers
            // 
            btnModuleOthers.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnModuleOthers.Image = Resources.Module___Copy;
            btnModuleOthers.Label = "Other options";
            btnModuleOthers.Name = "btnModuleOthers";
            btnModuleOthers.ShowImage = true;
            btnModuleOthers.Click += new RibbonControlEventHandler(btnModuleOthers_Click);
            // 
            // btnModuleChart
            // 
            btnModuleChart.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnModuleChart.Image = Resources.Module___Copy;
            btnModuleChart.Label = "Chart";
            btnModuleChart.Name = "btnModuleChart";
            btnModuleChart.ShowImage = true;
            btnModuleChart.Click += new RibbonControlEventHandler(btnModuleChart_Click);
            // 
            // btnModuleName2
            // 
            btnModuleName2.Image = Resources.textual;
            btnModuleName2.Label = "Name";
            btnModuleName2.Name = "btnModuleName2";
            btnModuleName2.ShowImage = true;
            btnModuleName2.Click += new RibbonControlEventHandler(btnModuleName2_Click);
            // 
            // btnModuleDescription2
            // 
            btnModuleDescription2.Image = Resources.textual;
            btnModuleDescription2.Label = "Description";
            btnModuleDescription2.Name = "btnModuleDescription2";
            btnModuleDescription2.ShowImage = true;
            btnModuleDescription2.Click += new RibbonControlEventHandler(btnModuleDescription2_Click);
            // 
            // btnModuleTraces2
            // 
            btnModuleTraces2.Image = Resources.textual;
            btnModuleTraces2.Label = "Number of Traces";
            btnModuleTraces2.Name = "btnModuleTraces2";
            btnModuleTraces2.ShowImage = true;
            btnModuleTraces2.Click += new RibbonControlEventHandler(btnModuleTraces2_Click);
            // 
            // menu3
            // 
            menu3.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            menu3.Image = Resources.WorkproductsPane;
            menu3.Items.Add(menu7);
            menu3.Items.Add(menu8);
            menu3.Label = "Traced Documents Details";
            menu3.Name = "menu3";
            menu3.ShowImage = true;
            // 
            // menu7
            // 
            menu7.Image = Resources.download;
            menu7.Items.Add(btnModuleSourceServer);
            menu7.Items.Add(btnModuleSourceProject);
            menu7.Items.Add(btnModuleSourceDocument);
            menu7.Items.Add(btnModuleTotalSourceItem);
            menu7.Label = "Source Document";
            menu7.Name = "menu7";
            menu7.ShowImage = true;
            // 
            // btnModuleSourceServer
            // 
            btnModuleSourceServer.Image = Resources.textual;
            btnModuleSourceServer.Label = "Server Name";
            btnModuleSourceServer.Name = "btnModuleSourceServer";
            btnModuleSourceServer.ShowImage = true;
            btnModuleSourceServer.Click += new RibbonControlEventHandler(btnModuleSourceServer_Click);
            // 
            // btnModuleSourceProject
            // 
            btnModuleSourceProject.Image = Resources.textual;
            btnModuleSourceProject.Label = "Project Name";
            btnModuleSourceProject.Name = "btnModuleSourceProject";
            btnModuleSourceProject.ShowImage = true;
            btnModuleSourceProject.Click += new RibbonControlEventHandler(btnModuleSourceProject_Click);
            // 
            // btnModuleSourceDocument
            // 
            btnModuleSourceDocument.Image = Resources.textual;
            btnModuleSourceDocument.Label = "Document Name";
            btnModuleSourceDocument.Name = "btnModuleSourceDocument";
            btnModuleSourceDocument.ShowImage = true;
            btnModuleSourceDocument.Click += new RibbonControlEventHandler(btnModuleSourceDocument_Click);
            // 
            // btnModuleTotalSourceItem
            // 
            btnModuleTotalSourceItem.Image = Resources.textual;
            btnModuleTotalSourceItem.Label = "Number of Workproducts";
            btnModuleTotalSourceItem.Name = "btnModuleTotalSourceItem";
            btnModuleTotalSourceItem.ShowImage = true;
            btnModuleTotalSourceItem.Click += new RibbonControlEventHandler(btnModuleTotalSourceItem_Click);
            // 
            // menu8
            // 
            menu8.Image = Resources.download;
            menu8.Items.Add(brnModuleTargetServer);
            menu8.Items.Add(btnModuleTargetProject);
            menu8.Items.Add(btnModuleTargetDocument);
            menu8.Items.Add(BtnModuleTotalTargetItems);
            menu8.Label = "Target Document";
            menu8.Name = "menu8";
            menu8.ShowImage = true;
            // 
            // brnModuleTargetServer
            // 
            brnModuleTargetServer.Image = Resources.textual;
            brnModuleTargetServer.Label = "Server Name";
            brnModuleTargetServer.Name = "brnModuleTargetServer";
            brnModuleTargetServer.ShowImage = true;
            brnModuleTargetServer.Click += new RibbonControlEventHandler(brnModuleTargetServer_Click);
            // 
            // btnModuleTargetProject
            // 
            btnModuleTargetProject.Image = Resources.textual;
            btnModuleTargetProject.Label = "Project Name";
            btnModuleTargetProject.Name = "btnModuleTargetProject";
            btnModuleTargetProject.ShowImage = true;
            btnModuleTargetProject.Click += new RibbonControlEventHandler(btnModuleTargetProject_Click);
            // 
            // btnModuleTargetDocument
            // 
            btnModuleTargetDocument.Image = Resources.textual;
            btnModuleTargetDocument.Label = "Document Name";
            btnModuleTargetDocument.Name = "btnModuleTargetDocument";
            btnModuleTargetDocument.ShowImage = true;
            btnModuleTargetDocument.Click += new RibbonControlEventHandler(btnModuleTargetDocument_Click);
            // 
            // BtnModuleTotalTargetItems
            // 
            BtnModuleTotalTargetItems.Image = Resources.textual;
            BtnModuleTotalTargetItems.Label = "Number of Workproducts";
            BtnModuleTotalTargetItems.Name = "BtnModuleTotalTargetItems";
            BtnModuleTotalTargetItems.ShowImage = true;
            BtnModuleTotalTargetItems.Click += new RibbonControlEventHandler(BtnModuleTotalTargetItems_Click);
            // 
            // btnModule
            // 
            btnModule.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnModule.Image = Resources.Folders;
            btnModule.Label = "Module Iterator";
            btnModule.Name = "btnModule";
            btnModule.ShowImage = true;
            btnModule.Click += new RibbonControlEventHandler(btnModule_Click);
            // 
            // btnModuleOthers2
            // 
            btnModuleOthers2.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnModuleOthers2.Image = Resources.add_row;
            btnModuleOthers2.Label = "Other options";
            btnModuleOthers2.Name = "btnModuleOthers2";
            btnModuleOthers2.ShowImage = true;
            btnModuleOthers2.Visible = false;
            btnModuleOthers2.Click += new RibbonControlEventHandler(btnModuleOthers2_Click);
            // 
            // group4
            // 
            group4.Items.Add(menu2);
            group4.Items.Add(button4);
            group4.Items.Add(btnRelationshipKind2);
            group4.Items.Add(btnTraceDescription);
            group4.Items.Add(btnState2);
            group4.Items.Add(btnStateDescription2);
            group4.Items.Add(menu9);
            group4.Items.Add(btnTraceMatrix2);
            group4.Items.Add(traceIterator);
            group4.Items.Add(btnTraceOthers2);
            group4.Label = "Trace";
            group4.Name = "group4";
            // 
            // menu2
            // 
            menu2.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            menu2.Image = Resources.trace;
            menu2.Items.Add(btnState);
            menu2.Items.Add(btnStateDescription);
            menu2.Items.Add(btnRelationshipKind);
            menu2.Items.Add(btnOther);
            menu2.Items.Add(btnChart);
            menu2.Items.Add(btnTraceMatrix);
            menu2.ItemSize = RibbonControlSize.RibbonControlSizeLarge;
            menu2.Label = "Trace";
            menu2.Name = "menu2";
            menu2.ShowImage = true;
            menu2.Visible = false;
            // 
            // btnState
            // 
            btnState.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnState.Image = Resources.trace;
            btnState.Label = "State";
            btnState.Name = "btnState";
            btnState.ShowImage = true;
            btnState.Click += new RibbonControlEventHandler(btnState_Click);
            // 
            // btnStateDescription
            // 
            btnStateDescription.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnStateDescription.Image = Resources.trace;
            btnStateDescription.Label = "State Description";
            btnStateDescription.Name = "btnStateDescription";
            btnStateDescription.ShowImage = true;
            btnStateDescription.Click += new RibbonControlEventHandler(btnStateDescription_Click);
            // 
            // btnRelationshipKind
            // 
            btnRelationshipKind.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnRelationshipKind.Image = Resources.trace;
            btnRelationshipKind.Label = "Relationship Kind";
            btnRelationshipKind.Name = "btnRelationshipKind";
            btnRelationshipKind.ShowImage = true;
            btnRelationshipKind.Click += new RibbonControlEventHandler(btnRelationshipKind_Click);
            // 
            // btnOther
            // 
            btnOther.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnOther.Image = Resources.trace;
            btnOther.Label = "Other";
            btnOther.Name = "btnOther";
            btnOther.ShowImage = true;
            btnOther.Click += new RibbonControlEventHandler(btnOther_Click);
            // 
            // btnChart
            // 
            btnChart.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnChart.Image = Resources.trace;
            btnChart.Label = "Chart";
            btnChart.Name = "btnChart";
            btnChart.ShowImage = true;
            btnChart.Click += new RibbonControlEventHandler(btnChart_Click);
            // 
            // btnTraceMatrix
            // 
            btnTraceMatrix.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnTraceMatrix.Image = Resources.role_application_matrix_512;
            btnTraceMatrix.Label = "Matrix";
            btnTraceMatrix.Name = "btnTraceMatrix";
            btnTraceMatrix.ShowImage = true;
            btnTraceMatrix.Click += new RibbonControlEventHandler(btnTraceMatrix_Click);
            // 
            // button4
            // 
            button4.Image = Resources.textual;
            button4.Label = "Identifier";
            button4.Name = "button4";
            button4.ShowImage = true;
            button4.Click += new RibbonControlEventHandler(button4_Click);
            // 
            // btnRelationshipKind2
            // 
            btnRelationshipKind2.Image = Resources.textual;
            btnRelationshipKind2.Label = "Type";
            btnRelationshipKind2.Name = "btnRelationshipKind2";
            btnRelationshipKind2.ShowImage = true;
            btnRelationshipKind2.Click += new RibbonControlEventHandler(btnRelationshipKind2_Click);
            // 
            // btnTraceDescription
            // 
            btnTraceDescription.Image = Resources.textual;
            btnTraceDescription.Label = "Description";
            btnTraceDescription.Name = "btnTraceDescription";
            btnTraceDescription.ShowImage = true;
            btnTraceDescription.Click += new RibbonControlEventHandler(btnTraceDescription_Click);
            // 
            // btnState2
            // 
            btnState2.Image = Resources.textual;
            btnState2.Label = "State";
            btnState2.Name = "btnState2";
            btnState2.ShowImage = true;
            btnState2.Click += new RibbonControlEventHandler(btnState2_Click);
            // 
            // btnStateDescription2
            // 
            btnStateDescription2.Image = Resources.textual;
            btnStateDescription2.Label = "State Description";
            btnStateDescription2.Name = "btnStateDescription2";
            btnStateDescription2.ShowImage = true;
            btnStateDescription2.Click += new RibbonControlEventHandler(btnStateDescription2_Click);
            // 
            // menu9
            // 
            menu9.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            menu9.Image = Resources.trace;
            menu9.Items.Add(menu10);
            menu9.Items.Add(menu11);
            menu9.Label = "Traced Workproducts Details";
            menu9.Name = "menu9";
            menu9.ShowImage = true;
            // 
            // menu10
            // 
            menu10.Image = Resources.Artifact_32x32;
            menu10.Items.Add(btnSourceID);
            menu10.Items.Add(btnSourceName);
            menu10.Items.Add(btnSourceIsTextual);
            menu10.Items.Add(btnSourceCreationDate);
            menu10.Items.Add(btnSourceModificationDate);
            menu10.Items.Add(btnSourceAuthor);
            menu10.Label = "Source Workproduct";
            menu10.Name = "menu10";
            menu10.ShowImage = true;
            // 
            // btnSourceID
            // 
            btnSourceID.Image = Resources.textual;
            btnSourceID.Label = "Code";
            btnSourceID.Name = "btnSourceID";
            btnSourceID.ShowImage = true;
            btnSourceID.Click += new RibbonControlEventHandler(btnSourceID_Click);
            // 
            // btnSourceName
            // 
            btnSourceName.Image = Resources.textual;
            btnSourceName.Label = "Description";
            btnSourceName.Name = "btnSourceName";
            btnSourceName.ShowImage = true;
            btnSourceName.Click += new RibbonControlEventHandler(btnSourceName_Click);
            // 
            // btnSourceIsTextual
            // 
            btnSourceIsTextual.Image = Resources.textual;
            btnSourceIsTextual.Label = "Is Textual Element";
            btnSourceIsTextual.Name = "btnSourceIsTextual";
            btnSourceIsTextual.ShowImage = true;
            btnSourceIsTextual.Click += new RibbonControlEventHandler(btnSourceIsTextual_Click);
            // 
            // btnSourceCreationDate
            // 
            btnSourceCreationDate.Image = Resources.textual;
            btnSourceCreationDate.Label = "Creation Date";
            btnSourceCreationDate.Name = "btnSourceCreationDate";
            btnSourceCreationDate.ShowImage = true;
            btnSourceCreationDate.Click += new RibbonControlEventHandler(btnSourceCreationDate_Click);
            // 
            // btnSourceModificationDate
            // 
            btnSourceModificationDate.Image = Resources.textual;
            btnSourceModificationDate.Label = "Modification Date";
            btnSourceModificationDate.Name = "btnSourceModificationDate";
            btnSourceModificationDate.ShowImage = true;
            btnSourceModificationDate.Click += new RibbonControlEventHandler(btnSourceModificationDate_Click);
            // 
            // btnSourceAuthor
            // 
            btnSourceAuthor.Image = Resources.textual;
            btnSourceAuthor.Label = "Author";
            btnSourceAuthor.Name = "btnSourceAuthor";
            btnSourceAuthor.ShowImage = true;
            btnSourceAuthor.Click += new RibbonControlEventHandler(btnSourceAuthor_Click);
            // 
            // menu11
            // 
            menu11.Image = Resources.Artifact_32x32;
            menu11.Items.Add(btnTargetId);
            menu11.Items.Add(btnTargetName);
            menu11.Items.Add(btnTargetIsTextual);
            menu11.Items.Add(btnTargetCreationDate);
            menu11.Items.Add(btnTargetModificationDate);
            menu11.Items.Add(btnTargetAuthor);
            menu11.Label = "Target Workproduct";
            menu11.Name = "menu11";
            menu11.ShowImage = true;
            // 
            // btnTargetId
            // 
            btnTargetId.Image = Resources.textual;
            btnTargetId.Label = "Code";
            btnTargetId.Name = "btnTargetId";
            btnTargetId.ShowImage = true;
            btnTargetId.Click += new RibbonControlEventHandler(btnTargetId_Click);
            // 
            // btnTargetName
            // 
            btnTargetName.Image = Resources.textual;
            btnTargetName.Label = "Description";
            btnTargetName.Name = "btnTargetName";
            btnTargetName.ShowImage = true;
            btnTargetName.Click += new RibbonControlEventHandler(btnTargetName_Click);
            // 
            // btnTargetIsTextual
            // 
            btnTargetIsTextual.Image = Resources.textual;
            btnTargetIsTextual.Label = "Is Textual Element";
            btnTargetIsTextual.Name = "btnTargetIsTextual";
            btnTargetIsTextual.ShowImage = true;
            btnTargetIsTextual.Click += new RibbonControlEventHandler(btnTargetIsTextual_Click);
            // 
            // btnTargetCreationDate
            // 
            btnTargetCreationDate.Image = Resources.textual;
            btnTargetCreationDate.Label = "Creation Date";
            btnTargetCreationDate.Name = "btnTargetCreationDate";
            btnTargetCreationDate.ShowImage = true;
            btnTargetCreationDate.Click += new RibbonControlEventHandler(btnTargetCreationDate_Click);
            // 
            // btnTargetModificationDate
            // 
            btnTargetModificationDate.Image = Resources.textual;
            btnTargetModificationDate.Label = "Modification Date";
            btnTargetModificationDate.Name = "btnTargetModificationDate";
            btnTargetModificationDate.ShowImage = true;
            btnTargetModificationDate.Click += new RibbonControlEventHandler(btnTargetModificationDate_Click);
            // 
            // btnTargetAuthor
            // 
            btnTargetAuthor.Image = Resources.textual;
            btnTargetAuthor.Label = "Author";
            btnTargetAuthor.Name = "btnTargetAuthor";
            btnTargetAuthor.ShowImage = true;
            btnTargetAuthor.Click += new RibbonControlEventHandler(btnTargetAuthor_Click);
            // 
            // btnTraceMatrix2
            // 
            btnTraceMatrix2.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnTraceMatrix2.Image = Resources.role_application_matrix_512;
            btnTraceMatrix2.Label = "Matrix";
            btnTraceMatrix2.Name = "btnTraceMatrix2";
            btnTraceMatrix2.ShowImage = true;
            btnTraceMatrix2.Visible = false;
            btnTraceMatrix2.Click += new RibbonControlEventHandler(btnTraceMatrix2_Click);
            // 
            // traceIterator
            // 
            traceIterator.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            traceIterator.Image = Resources.TraceabilityPane;
            traceIterator.Label = "Trace Iterator";
            traceIterator.Name = "traceIterator";
            traceIterator.ShowImage = true;
            traceIterator.Click += new RibbonControlEventHandler(traceIterator_Click);
            // 
            // btnTraceOthers2
            // 
            btnTraceOthers2.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnTraceOthers2.Image = Resources.add_row;
            btnTraceOthers2.Label = "Other options";
            btnTraceOthers2.Name = "btnTraceOthers2";
            btnTraceOthers2.ShowImage = true;
            btnTraceOthers2.Visible = false;
            btnTraceOthers2.Click += new RibbonControlEventHandler(btnTraceOthers2_Click);
            // 
            // group5
            // 
            group5.Items.Add(btnProjectChart2);
            group5.Items.Add(btnModuleChart2);
            group5.Items.Add(btnTracesChart2);
            group5.Label = "Chart";
            group5.Name = "group5";
            // 
            // btnProjectChart2
            // 
            btnProjectChart2.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnProjectChart2.Image = Resources.Custom_Icon_Design_Pretty_Office_8_Bar_chart;
            btnProjectChart2.Label = "Project Chart";
            btnProjectChart2.Name = "btnProjectChart2";
            btnProjectChart2.ShowImage = true;
            btnProjectChart2.Click += new RibbonControlEventHandler(btnProjectChart2_Click);
            // 
            // btnModuleChart2
            // 
            btnModuleChart2.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnModuleChart2.Image = Resources.Custom_Icon_Design_Pretty_Office_8_Bar_chart;
            btnModuleChart2.Label = "Module Chart";
            btnModuleChart2.Name = "btnModuleChart2";
            btnModuleChart2.ShowImage = true;
            btnModuleChart2.Click += new RibbonControlEventHandler(btnModuleChart2_Click);
            // 
            // btnTracesChart2
            // 
            btnTracesChart2.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnTracesChart2.Image = Resources.Custom_Icon_Design_Pretty_Office_8_Bar_chart;
            btnTracesChart2.Label = "Traces Chart";
            btnTracesChart2.Name = "btnTracesChart2";
            btnTracesChart2.ShowImage = true;
            btnTracesChart2.Visible = false;
            btnTracesChart2.Click += new RibbonControlEventHandler(btnTracesChart2_Click);
            // 
            // group6
            // 
            group6.Items.Add(btnLog);
            group6.Label = "Configuration";
            group6.Name = "group6";
            // 
            // btnLog
            // 
            btnLog.ControlSize = RibbonControlSize.RibbonControlSizeLarge;
            btnLog.Image = ((System.Drawing.Image)(resources.GetObject("btnLog.Image")));
            btnLog.Label = "Log";
            btnLog.Name = "btnLog";
            btnLog.ShowImage = true;
            btnLog.Click += new RibbonControlEventHandler(btnLog_Click);
            // 
            // TraceabilityRibbon
            // 
            Name = "TraceabilityRibbon";
            RibbonType = "Microsoft.Word.Document";
            Tabs.Add(TraceabilityDocumentation);
            Load += new RibbonUIEventHandler(TraceabilityRibbon_Load);
            TraceabilityDocumentation.ResumeLayout(false);
            TraceabilityDocumentation.PerformLayout();
            group1.ResumeLayout(false);
            group1.PerformLayout();
            group2.ResumeLayout(false);
            group2.PerformLayout();
            group3.ResumeLayout(false);
            group3.PerformLayout();
            group4.ResumeLayout(false);
            group4.PerformLayout();
            group5.ResumeLayout(false);
            group5.PerformLayout();
            group6.ResumeLayout(false);
            group6.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
