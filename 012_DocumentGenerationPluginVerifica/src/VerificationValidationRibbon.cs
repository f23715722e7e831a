/*
 * Inserts verification and validation report placeholders into the active Word document from a
 * custom ribbon tab. The placeholders are single property fields, two-table details blocks,
 * ten-column matrix rows and embedded Excel status charts. Each placeholder is a content control
 * whose tag is a separator-joined identifier of kind, display mode, property name or artifact
 * type, and a fresh Guid, sometimes followed by chart data or parameters. Click handlers choose
 * the property or artifact-type fields and call shared builders. The builders read the live Word
 * selection, move it cell by cell and add controls at its range, so every step depends on where
 * the previous step left the cursor. The builders share the vstoDocument, deletableControl,
 * wdContentControlRepeatingSection and temporalId fields, and vstoDocument must wrap the active
 * document before any control is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Word;
namespace Document.Generation.Plugin.VerificationAndValidation
{
    public partial class VerificationValidationRibbon : RibbonBase
    {
        #region Constants
        //"List Table 3 - Accent 1"
        private const string DefaultTableStyle = "List Table 3 - Accent 1";
        /// <summary>
        /// Joins the four parts of every identifier built from idendifierCodeFormat and separates
        /// chart data from that identifier. LoadPropertyContainerInSelection also splits on it to
        /// place several property controls in one cell, so any property name containing this text
        /// would be split there.
        /// </summary>
        private const string characterSeparator = "($TRC_SEP$)";
        /// <summary>
        /// Separates the parameter groups appended after an identifier: the label/value and
        /// configuration groups of chart tags, the chart Guid marker, and the evidence parameter of
        /// artifact containers.
        /// </summary>
        private const string ParameterSeparatorChar = "($TRC_PARM$)";
        /// <summary>
        /// Marks the chart Guid appended to a chart control's tag. The same Guid is also written to
        /// the chart shape's AlternativeText, so the control and the embedded chart can be matched
        /// to each other.
        /// </summary>
        private const string ParameterChartIdentificatorChar = "($TRC_CHART$)";
        /// <summary>
        /// Joins a label to its value inside one chart data group, as in label¬value. The chart
        /// configuration group uses it the same way to join a title to its color.
        /// </summary>
        private const string escapeCharacter = "¬";
        #endregion

        #region Attributes
        /// <summary>
        /// Holds the repeating-section control most recently created by any builder. Each new block
        /// overwrites it, so it only ever refers to the latest section and never to earlier ones.
        /// </summary>
        private Microsoft.Office.Tools.Word.ContentControl wdContentControlRepeatingSection;

        // Data to draw a pie diagram
        private string StatusChartTreatedTotalWorkProduct;

        /// <summary>
        /// Field pairs and colors passed to InsertStatusChart by the requirements-treated buttons.
        /// The treated value is passed as the first group, the total work-product value as the
        /// total group, and StatusChartColor as the chart color.
        /// </summary>
        private string StatusChartTreatedTotalTreated;
        private string StatusChartColor;

        /// <summary>
        /// Labor chart inputs: the estimated-labor value goes into the first group, the total-labor
        /// value into the total group, and StatusChartTreatedLaborColor into the configuration
        /// group.
        /// </summary>
        private string StatusChartTreatedTotalLabor;
        private string StatusChartTreatedTotalEstimatedLabor;
        private string StatusChartTreatedLaborColor;

        /// <summary>
        /// Time chart inputs: the consumed-time value forms the first group, the total time the
        /// total group, and StatusChartTreatedColorConsumedTime is the color.
        /// </summary>
        private string StatusChartTreatedTotalTime;
        private string StatusChartTreatedTotalConsumedTime;
        private string StatusChartTreatedColorConsumedTime;

        /// <summary>
        /// Funds chart inputs: the estimated-funds value forms the first group, the total funds the
        /// total group, and StatusChartTreatedColorFunds is the color.
        /// </summary>
        private string StatusChartTreatedTotalFunds;
        private string StatusChartTreatedTotalEstimatedFunds;
        private string StatusChartTreatedColorFunds;


        // Identifier in word control
        private const string idendifierCodeFormat = "{0}" + characterSeparator + "{1}" + characterSeparator + "{2}" + characterSeparator + "{3}";

        /// <summary>
        /// Artifact type names written into identifiers, with one verification and one validation
        /// variant each, so the same builders can tag blocks for either report. Project and
        /// document names go to InsertElement, status-diagram names go to chart tags, and action
        /// names go to details-block sections, matrix sections and evidence containers.
        /// </summary>
        private string verificationReportArtifactTypeName;
        private string verificationStatusDiagramArtifactTypeName;
        private string verificationProjectArtifactTypeName;
        private string verificationDocumentArtifactTypeName;
        private string verificationActionArtifactTypeName;
        private string validationReportArtifactTypeName;
        private string validationStatusDiagramArtifactTypeName;
        private string validationProjectArtifactTypeName;
        private string validationDocumentArtifactTypeName;
        private string validationActionArtifactTypeName;

        /// <summary>
        /// Property names placed as the third identifier part of the 'Meta'/'Value' controls
        /// inserted by the project and document buttons. DocumentNamePropertyName also fills the
        /// document row of the details header and the third matrix column.
        /// </summary>
        private string ProjectIdPropertyName;
        private string ProjectNamePropertyName;
        private string DocumentIdPropertyName;
        private string DocumentNamePropertyName;

        /// <summary>
        /// Property names of the work-product id and text, used for the first and fourth matrix
        /// columns.
        /// </summary>
        private string WorkproductIdPropertyName;
        private string WorkproductTextPropertyName;

        /// <summary>
        /// Expected-side property names. ExpectedEvidencePropertyName is one of the names that make
        /// LoadPropertyContainerInSelection tag a control as ValueRtf.
        /// ExpectedChecklistPropertyName is the third control stacked in the expected-results cell
        /// of the details table.
        /// </summary>
        private string TechniquePropertyName;
        private string SourceItemsPropertyName;
        private string ObjectivePropertyName;
        private string ExpectedEvidencePropertyName;
        private string ExpectedNumericResultPropertyName;
        private string ExpectedQualityPropertyName;
        private string ExpectedChecklistPropertyName;
        private string AutomaticRulePropertyName;

        /// <summary>
        /// Result-side property names. ActivityToPerform, ObtainedEvidence and History choose the
        /// ValueRtf mode in LoadPropertyContainerInSelection. ObtainedChecklist is stacked in the
        /// obtained-results cell. ResultDate, Argumentation, PerformedBy, the estimated and
        /// consumed labor, funds and time, FacilityResources and Properties each fill their own
        /// value cell of the detail table.
        /// </summary>
        private string ResultPropertyName;
        private string ResultAgentPropertyName;
        private string MethodPropertyName;
        private string DecompositionLevelPropertyName;
        private string ActivityToPerformPropertyName;
        private string ObtainedEvidencePropertyName;
        private string ObtainedNumericResultPropertyName;
        private string ObtainedQualityPropertyName;
        private string ObtainedChecklistPropertyName;
        private string QualityKindPropertyName;
        private string ResultDatePropertyName;
        private string ArgumentationPropertyName;
        private string PerformedByPropertyName;
        private string EstimatedLaborPropertyName;
        private string EstimatedFundsPropertyName;
        private string EstimatedTimePropertyName;
        private string FacilityResourcesPropertyName;
        private string PropertiesPropertyName;
        private string HistoryPropertyName;
        private string LaborPropertyName;
        private string FundsPropertyName;
        private string TimePropertyName;

        //Verified
        private string VerifiedPropertyName;

        /// <summary>
        /// InsertStatusChart_old joins each result state's label name and property name as
        /// label¬value, in this order: Verified, SuggestedAsVerified, NotVerified,
        /// SuggestedAsNotVerified, NotApplicable, NotTreated.
        /// </summary>
        private string VerifiedLabelPropertyName;
        private string VerifiedColorPropertyName;
        // SuggestedAsVerified
        private string SuggestedAsVerifiedPropertyName;

        private string SuggestedAsVerifiedLabelPropertyName;
        private string SuggestedAsVerifiedColorPropertyName;
        // NotVerified
        private string NotVerifiedPropertyName;

        private string NotVerifiedLabelPropertyName;
        private string NotVerifiedColorPropertyName;
        // SuggestedAsNotVerified
        private string SuggestedAsNotVerifiedPropertyName;

        private string SuggestedAsNotVerifiedLabelPropertyName;
        private string SuggestedAsNotVerifiedColorPropertyName;
        // OnGoing
        private string StatusDiagramResultOnGoingPropertyName;

        private string StatusDiagramResultOnGoingLabelName;
        private string StatusDiagramResultOnGoingColorName;
        // NotApplicable
        private string NotApplicablePropertyName;

        private string NotApplicableLabelPropertyName;
        private string NotApplicableColorPropertyName;
        // NotTreated
        private string NotTreatedPropertyName;

        private string NotTreatedLabelPropertyName;
        private string NotTreatedColorPropertyName;

        private string TotalWorkproductsPropertyName;
        private string TotalTreatedPropertyName;
        private string TotalLaborPropertyName;
        private string TotalEstimatedLaborPropertyName;
        private string TotalLaborColorPropertyName;

        private string TotalTimePropertyName;
        private string TotalConsumedTimePropertyName;
        private string TotalTimeColorPropertyName;
        private string TotalFundsPropertyName;
        private string TotalEstimatedFundsPropertyName;
        private string TotalFundsColorPropertyName;

        /// <summary>
        /// Property names for the details block and the matrix. Several of them are compared
        /// case-insensitively to choose a control's display mode. Argumentation, Objective and
        /// FacilityResources give ValueRtf; ObtainedQuality, ExpectedQuality and
        /// ObtainedQualityDetail give ImageBase64.
        /// </summary>
        private string VerificationDetailsListId;
        private string VerificationDetailsListWorkproductText;
        private string VerificationDetailsListPhase;
        private string VerificationDetailsListProject;
        private string VerificationDetailsListDocument;
        private string VerificationDetailsListTechnique;
        private string VerificationDetailsListObjective;
        private string VerificationDetailsListExpectedEvidence;
        private string VerificationDetailsListExpectedNumericResult;
        private string VerificationDetailsListExpectedQuality;
        private string VerificationDetailsListAutomaticRule;
        private string VerificationDetailsListResult;
        private string VerificationDetailsListResultAgent;
        private string VerificationDetailsListMethod;
        private string VerificationDetailsSourceItems;
        private string VerificationDetailsDecompositionLevel;
        private string VerificationDetailsActivityToPerform;
        private string VerificationDetailsObtainedEvidence;
        private string VerificationDetailsObtainedNumericResult;
        private string VerificationDetailsObtainedQuality;
        /// <summary>
        /// Stacked in the obtained-results cell of the detail table in place of
        /// VerificationDetailsObtainedQuality, and tagged ImageBase64 like it.
        /// </summary>
        private string VerificationDetailsObtainedQualityDetail;
        private string VerificationDetailsObtainedChecklist;
        private string VerificationDetailsQualityKind;
        private string VerificationDetailsResultDate;
        private string VerificationDetailsArgumentation;
        private string VerificationDetailsPerformedBy;
        private string VerificationDetailsEstimatedLabor;
        private string VerificationDetailsEstimatedFunds;
        private string VerificationDetailsEstimatedTime;
        private string VerificationDetailsFacilityResources;
        private string VerificationDetailsProperties;
        private string VerificationDetailsHistory;
        private string VerificationDetailsLabor;
        private string VerificationFunds;
        private string VerificationTime;
        /// <summary>
        /// Appended after ParameterSeparatorChar as the parameter of the evidence artifact
        /// container placed in row 35 of the detail table.
        /// </summary>
        private string EvidenceFileName;

        /// <summary>
        /// Scratch identifier shared by the field buttons and
        /// FillCellForWordTableWithArtifactContainer. Each sets it just before use, so its value
        /// only matters within a single call.
        /// </summary>
        private string temporalId;
        /// <summary>
        /// Designer component container, disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal Microsoft.Office.Tools.Ribbon.RibbonTab VerificationValidation;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupVerification;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupValidation;
        /// <summary>
        /// Read by the project and document buttons to choose the table layout in InsertElement.
        /// InitializeComponent makes it invisible, so it cannot be toggled from the ribbon and its
        /// Checked value is whatever it was set to.
        /// </summary>
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chckBoxTabular;
        #endregion

        #region VerificationValidation

        /// <summary>
        /// Wired to the ribbon's Load event in InitializeComponent and runs no setup, so every
        /// field the click handlers need is set outside this handler.
        /// </summary>
        private void VerificationValidationRibbon_Load(object sender, RibbonUIEventArgs e)
        {

        }


        #endregion

        #region VerificationReport

        /// <summary>
        /// Inserts the verification pie diagram through InsertPieDiagram with the verification
        /// status-diagram artifact type. It then steps one character right and types two paragraphs
        /// at the cursor, so later insertions do not land inside the diagram's control.
        /// </summary>
        private void VerificationStatusDiagram_Click(object sender, RibbonControlEventArgs e)
        {
            InsertPieDiagram(this.verificationStatusDiagramArtifactTypeName, false);
            // Reads the selection again after the diagram insert, because the insert moves it.
            Selection selection = PrepareSelection();
            // Move down one paragraph
            this.MoveRight(selection);
            // These null checks are needed because MoveRight swallows every failure, including a
            // null selection, so execution reaches this point either way.
            if (selection != null)
                selection.TypeParagraph();
            if (selection != null)
                selection.TypeParagraph();
        }
        /// <summary>
        /// Moves the selection one character right and swallows any exception, such as a null
        /// selection or a failed move. A failed step therefore leaves the cursor where it was
        /// instead of ending the click handler.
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
        /// Insert an element in the document
        /// </summary>
        /// <param name="idElement">string with the identifier of the element</param>
        /// <param name="titleElement">string with the title of the element</param>
        /// <param name="artifactType">string with the artifact type for repetitive controled text</param>
        /// <param name="isTable">boolean indicates if element will be contain into table</param>
        /// <param name="generateChart">boolean indicates if element will be represented through a chart</param>
        /// <param name="includeRepetitive">boolean indicates if element will be contain into repetitive section</param>
        /// <param name="isMatrix">boolean indicates if element will be represented through a matrix</param>
        private void InsertElement(string idElement, string titleElement, string artifactType, bool isTable, bool generateChart = false, bool includeRepetitive = true, bool isMatrix = false)
        {
            try
            {
                // Wraps the active document so content controls can be added.
                // GenerateContentRepetitiveControl reads this field, so it must be set before that
                // call, and the finally block below disposes it and resets it to null.
                this.vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);

                Selection selection = Globals.ThisAddIn.Application.Selection;

                if (isTable)
                {
                    // Creates a two-row, one-column table at the selection: row 1 gets the title
                    // and row 2 the controls. Any text in the selected range is replaced by the
                    // table.
                    Table table = vstoDocument.Tables.Add(selection.Range, 2, 1);
                    // Assigning the style throws when the document has no style of that name. The
                    // catch lets the table keep its default look while insertion continues.
                    try
                    {
                        table.Style = DefaultTableStyle;
                    }
                    catch { }
                    foreach (Cell headerCell in table.Rows[1].Cells)
                    {
                        headerCell.Range.Text = titleElement;
                    }
                    foreach (Cell bodyCell in table.Rows[2].Cells)
                    {
                        // Selecting the cell moves the live application Selection into it, so the
                        // selection passed on below now points at the body cell.
                        bodyCell.Select();
                        this.GenerateContentRepetitiveControl(idElement, titleElement, selection, artifactType, generateChart, includeRepetitive, isMatrix);
                    }
                }
                else
                {
                    // Non-table path: the current selection range is reselected and the controls
                    // are placed there.
                    selection.Range.Select();
                    this.GenerateContentRepetitiveControl(idElement, titleElement, selection, artifactType, generateChart, includeRepetitive, isMatrix);
                }
            }
            catch (Exception exception)
            {
                // Errors are logged and swallowed, so a table or control created before the
                // failure stays in the document.
                Core.Logging.CoreLog.GetInstance().WriteException(exception);
            }
            finally
            {
                // Runs on success and on failure alike, so vstoDocument is always null after
                // InsertElement and later builders must wrap the document again.
                if (this.vstoDocument != null)
                {
                    this.vstoDocument.Dispose();
                    this.vstoDocument = null;
                }
            }
        }

        /// <summary>
        /// Adds a repeating-section control at the current selection when includeRepetitive is
        /// true, then a rich text control named and tagged with idElement over TextSelected's
        /// range, which is left selected. Nothing is added when the selection or its range is null.
        /// Depends on vstoDocument having been set by the caller.
        /// </summary>
        private void GenerateContentRepetitiveControl(string idElement, string titleElement, Selection TextSelected,
            string artifactTypeName, bool generateChart = false, bool includeRepetitive = true, bool isMatrix = false)
        {
            if (TextSelected != null && TextSelected.Range != null)
            {
                if (includeRepetitive)
                {
                    // The identifier reads PrintBlock($TRC_SEP$)AllContent($TRC_SEP$)<artifact
                    // type>($TRC_SEP$)<Guid>. The tag on the next line is formatted again with a
                    // new Guid, so the tag's last part differs from the name.
                    this.wdContentControlRepeatingSection = this.vstoDocument.Controls.AddContentControl(string.Format(idendifierCodeFormat, "PrintBlock", "AllContent", artifactTypeName, Guid.NewGuid().ToString()), WdContentControlType.wdContentControlRepeatingSection);
                    this.wdContentControlRepeatingSection.Tag = string.Format(idendifierCodeFormat, "PrintBlock", "AllContent", artifactTypeName, Guid.NewGuid().ToString());
                    this.wdContentControlRepeatingSection.Title = titleElement;
                    // LockContents false keeps the section's contents editable by the user.
                    this.wdContentControlRepeatingSection.LockContents = false;
                }

                // The new control replaces whatever deletableControl held before.
                this.deletableControl = this.vstoDocument.Controls.AddRichTextContentControl(TextSelected.Range, idElement);
                this.deletableControl.Title = titleElement;
                this.deletableControl.LockContents = false;
                // The placeholder shows the title until the control is filled, so an empty field
                // is visible in the template.
                this.deletableControl.PlaceholderText = titleElement;
                this.deletableControl.Tag = idElement;
                // Leaves the new control selected, which is where the caller's next step starts
                // from.
                this.deletableControl.Range.Select();
            }
        }

        /// <summary>
        /// Builds a multi-element verification chart control with no arguments. Six label¬value
        /// groups, one per result state, are joined by ParameterSeparatorChar and appended to a
        /// 'Chart'/'Chart Multielement' identifier. An embedded Excel chart is then added inside
        /// the control. The artifact type is always the verification status-diagram type.
        /// </summary>
        private void InsertStatusChart_old()
        {
            try
            {
                this.vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);

                Selection selection = PrepareSelection();

                // Reference the message to show in the diagram's subtitle
                string dataAlternativeText = string.Empty;

                // Add number results
                dataAlternativeText = VerifiedLabelPropertyName + escapeCharacter + VerifiedPropertyName;
                dataAlternativeText += ParameterSeparatorChar + SuggestedAsVerifiedLabelPropertyName + escapeCharacter + SuggestedAsVerifiedPropertyName;
                dataAlternativeText += ParameterSeparatorChar + NotVerifiedLabelPropertyName + escapeCharacter + NotVerifiedPropertyName;
                dataAlternativeText += ParameterSeparatorChar + SuggestedAsNotVerifiedLabelPropertyName + escapeCharacter + SuggestedAsNotVerifiedPropertyName;
                dataAlternativeText += ParameterSeparatorChar + NotApplicableLabelPropertyName + escapeCharacter + NotApplicablePropertyName;
                dataAlternativeText += ParameterSeparatorChar + this.NotTreatedLabelPropertyName + escapeCharacter + this.NotTreatedPropertyName;

                // Add label results
                var labelResults = string.Empty;

                // Prepare the float object
                labelResults = string.Format(idendifierCodeFormat, "Chart", "Chart Multielement", verificationStatusDiagramArtifactTypeName,Guid.NewGuid().ToString());
                // Example tag: Chart($TRC_SEP$)Chart
                // Multielement($TRC_SEP$)<type>($TRC_SEP$)<Guid>($TRC_SEP$)<label>¬<value>($TRC_PARM$)…
                // followed by the other five state groups.
                labelResults = labelResults + characterSeparator + dataAlternativeText;

                // Create the word content control
                this.deletableControl = this.vstoDocument.Controls.AddRichTextContentControl(selection.Range, labelResults);
                this.deletableControl.Title = Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationStatusDiagram;
                this.deletableControl.LockContents = false;
                this.deletableControl.PlaceholderText = Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationStatusDiagram;
                this.deletableControl.Tag = labelResults;
                this.deletableControl.Range.Select();

                // Add an image to the content control
                InlineShape inlineShape = this.deletableControl.Range.InlineShapes.AddOLEObject(
                    ClassType: "Excel.Chart",
                    FileName: System.Type.Missing,
                    LinkToFile: System.Type.Missing,
                    DisplayAsIcon: System.Type.Missing,
                    IconFileName: System.Type.Missing,
                    IconIndex: System.Type.Missing,
                    IconLabel: System.Type.Missing,
                    Range: System.Type.Missing);
                // Inline shape sizes are in points: 120 high and 300 wide.
                inlineShape.Height = 120;
                inlineShape.Width = 300;

                // Get an unique Guid to identifier the chart
                var chartIdentificationString = Guid.NewGuid().ToString();

                // Assign unique identificator identificator to the control
                this.deletableControl.Tag = deletableControl.Tag + ParameterSeparatorChar + ParameterChartIdentificatorChar + chartIdentificationString;

                // The chart shape's AlternativeText and the control's tag now share this Guid,
                // which links the shape to its control.
                inlineShape.AlternativeText = chartIdentificationString;

                //Modify properties of chart
                Microsoft.Office.Interop.Excel.Workbook workbook = (Microsoft.Office.Interop.Excel.Workbook)inlineShape.OLEFormat.Object;
                // For an embedded Excel.Chart, OLEFormat.Object is cast to an Excel Workbook and
                // its active chart becomes a stacked bar. If the cast or ActiveChart fails, the
                // catch logs it, and the control and chart already inserted stay in the document.
                workbook.ActiveChart.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlBarStacked;
            }
            catch (Exception ex)
            {
                Core.Logging.CoreLog.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Inserts a status chart control for one measure. Its tag carries a label¬value group, a
        /// total group, the title, and a configuration group of title¬color, all after a
        /// 'Chart'/'Chart Status Element' identifier for artifactType. An embedded Excel chart is
        /// added inside the control, and a second Guid links the tag and the shape. Exceptions are
        /// logged and swallowed.
        /// </summary>
        private void InsertStatusChart( string label, string value,
            string totalLabel, string totalValue,
            string Title, string color, string artifactType)
        {
            try
            {
                this.vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);

                Selection selection = PrepareSelection();

                // Reference the message to show in the diagram's subtitle
                string dataAlternativeText = string.Empty;

                dataAlternativeText = label + escapeCharacter + value;
                dataAlternativeText += ParameterSeparatorChar + totalLabel + escapeCharacter + totalValue;
                dataAlternativeText += ParameterSeparatorChar + Title;
                // With title T and color C, this group reads ($TRC_CHARTCONFIG$)T¬C, so the title
                // appears both as its own group and inside the configuration group.
                dataAlternativeText += ParameterSeparatorChar + "($TRC_CHARTCONFIG$)" + Title + escapeCharacter + color;

                // Add label results
                var labelResults = string.Empty;

                // Prepare the float object
                labelResults = string.Format(idendifierCodeFormat, "Chart", "Chart Status Element", artifactType,Guid.NewGuid().ToString());
                // The full tag before the chart Guid is added reads Chart($TRC_SEP$)Chart Status
                // Element($TRC_SEP$)<type>($TRC_SEP$)<Guid>($TRC_SEP$)label¬value($TRC_PARM$)totalLabel¬totalValue($TRC_PARM$)T($TRC_PARM$)($TRC_CHARTCONFIG$)T¬C.
                labelResults = labelResults + characterSeparator + dataAlternativeText;

                // Create the word content control
                this.deletableControl = this.vstoDocument.Controls.AddRichTextContentControl(selection.Range, labelResults);
                this.deletableControl.Title = Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationStatusDiagram;
                this.deletableControl.LockContents = false;
                this.deletableControl.PlaceholderText = Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationStatusDiagram;
                this.deletableControl.Tag = labelResults;
                // Selecting the control's range makes the inline shape below go inside the
                // control.
                this.deletableControl.Range.Select();

                // Add an image to the content control
                InlineShape inlineShape = this.deletableControl.Range.InlineShapes.AddOLEObject(
                    ClassType: "Excel.Chart",
                    FileName: System.Type.Missing,
                    LinkToFile: System.Type.Missing,
                    DisplayAsIcon: System.Type.Missing,
                    IconFileName: System.Type.Missing,
                    IconIndex: System.Type.Missing,
                    IconLabel: System.Type.Missing,
                    Range: System.Type.Missing);
                inlineShape.Height = 120;
                inlineShape.Width = 300;

                // Get an unique Guid to identifier the chart
                var chartIdentificationString = Guid.NewGuid().ToString();

                // Assign unique identificator identificator to the control
                this.deletableControl.Tag = deletableControl.Tag + ParameterSeparatorChar + ParameterChartIdentificatorChar + chartIdentificationString;

                // The tag was extended on the previous statement with
                // ($TRC_PARM$)($TRC_CHART$)<chart Guid>, and the same Guid is written to the shape
                // here.
                inlineShape.AlternativeText = chartIdentificationString;

                //Modify properties of chart
                Microsoft.Office.Interop.Excel.Workbook workbook = (Microsoft.Office.Interop.Excel.Workbook)inlineShape.OLEFormat.Object;
                // Sets the embedded chart to a stacked bar. A failure here is logged, and the
                // control and chart shape already inserted are kept.
                workbook.ActiveChart.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlBarStacked;
            }
            catch (Exception ex)
            {
                Core.Logging.CoreLog.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Builds the five-row, one-column header table of a details block at the selection. The
        /// rows are ID (white on dark blue), work-product text, phase, project and document, each a
        /// typed label followed by a property control. The start before the table is returned in
        /// initialSelection and the end after the spacer paragraph in finalSelection. It sets
        /// vstoDocument itself and catches nothing, so any failure ends the calling click handler.
        /// </summary>
        private void InsertHeaderVerificationDetailsList(ref int initialSelection, ref int finalSelection)
        {
            this.vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);

            Selection selection = PrepareSelection();

            if (selection != null)
            {
                // Recorded before the table is added, so the caller's repeating section can start
                // at the table itself.
                initialSelection = selection.Start;
            }
            selection.ClearFormatting();
            Table table = vstoDocument.Tables.Add(selection.Range, 5, 1);
            table.Borders.InsideLineStyle = WdLineStyle.wdLineStyleSingle;
            table.Borders.OutsideLineStyle = WdLineStyle.wdLineStyleSingle;

            // Every row uses the same steps: select the cell, read the selection again, type the
            // label, then add a control at the collapsed selection after that text.
            table.Rows[1].Cells[1].Range.Select();
            selection = PrepareSelection();
            selection.TypeText(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListID);
            // The resource label doubles as the control title; LoadPropertyContainerInSelection
            // removes any colon from it.
            this.LoadPropertyContainerInSelection(selection, this.VerificationDetailsListId, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListID);

            // The color and shading are applied to the whole first cell's range, so the label and
            // its control are styled together.
            table.Rows[1].Cells[1].Range.Select();
            table.Rows[1].Cells[1].Range.Font.Color = WdColor.wdColorWhite;
            table.Rows[1].Cells[1].Range.Shading.BackgroundPatternColor = WdColor.wdColorDarkBlue;

            table.Rows[2].Cells[1].Range.Select();
            selection = PrepareSelection();
            // Row 2 has no typed label, and the property name field itself serves as the control
            // title.
            LoadPropertyContainerInSelection(selection, this.VerificationDetailsListWorkproductText, VerificationDetailsListWorkproductText);

            table.Rows[3].Cells[1].Range.Select();
            selection = PrepareSelection();
            selection.TypeText(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListPhase);
            this.LoadPropertyContainerInSelection(selection, this.VerificationDetailsListPhase, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListPhase);

            table.Rows[4].Cells[1].Range.Select();
            selection = PrepareSelection();
            selection.TypeText(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListProject);
            this.LoadPropertyContainerInSelection(selection, this.VerificationDetailsListProject, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListProject);

            table.Rows[5].Cells[1].Range.Select();
            selection = PrepareSelection();
            selection.TypeText(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListDocument);
            // The document row is bound to DocumentNamePropertyName, not to the
            // VerificationDetailsListDocument field.
            this.LoadPropertyContainerInSelection(selection, this.DocumentNamePropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListDocument);

            // Zero paragraph spacing keeps the header rows compact.
            table.Range.Paragraphs.SpaceAfter = 0;
            table.Range.Paragraphs.SpaceBefore = 0;
            // The three moves start from the control in row 5. Changing that row's content can
            // therefore shift where the spacer paragraph below lands.
            selection.MoveRight();
            selection.MoveRight();
            selection.MoveRight();
            // Saves the font size, shrinks it to 1 point for a spacer paragraph with 3 points
            // above and below, then restores it. This gives a thin gap between the header table
            // and the detail table.
            float _fontSize = selection.Font.Size;
            selection.Font.Size = 1;
            selection.Range.Paragraphs.SpaceAfter = 3;
            selection.Range.Paragraphs.SpaceBefore = 3;
            selection.TypeParagraph();
            selection.Font.Size = _fontSize;
            if (selection != null)
            {
                // The end after the spacer. The details-list handlers do not read it; they bound
                // the section with the detail table's end instead.
                finalSelection = selection.End;
            }
        }

        /// <summary>
        /// Builds the 35-row, two-column detail table. Rows come in pairs: a label row, then a row
        /// of property controls under those labels. Bold headings sit in the first cell of rows 3,
        /// 8, 15, 20, 30, 32 and 34. isValidation changes only the row-16 result label and the
        /// artifact type of the row-35 evidence container. The start and end positions are returned
        /// for the caller's repeating section.
        /// </summary>
        private void InsertDetailVerificationDetailsList(ref int initialSelection, ref int finalSelection,
            bool isValidation = false)
        {
            this.vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            Selection selection = PrepareSelection();
            
            if (selection != null)
            {
                initialSelection = selection.Start;
            }
            // The table replaces the selected range. Cells are then filled one at a time by
            // selecting each cell and reading the live selection again.
            Table table = vstoDocument.Tables.Add(selection.Range, 35, 2);
            selection.ClearFormatting();
            table.Borders.InsideLineStyle = WdLineStyle.wdLineStyleSingle;
            table.Borders.OutsideLineStyle = WdLineStyle.wdLineStyleSingle;
            table.Range.Paragraphs.SpaceAfter = 0;

            // Row 1 holds the Technique and Method labels; row 2 the matching controls, each
            // titled with the same resource label.
            table.Rows[1].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListTechnique, selection, false, false);
            table.Rows[1].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListMethod, selection, false, false);

            table.Rows[2].Cells[1].Range.Select();
            selection = PrepareSelection();
            // Passing isOnlyPropertyContainer true sends the cell to
            // LoadPropertyContainerInSelection with the label as title. Passing false types the
            // label, in bold only when isBold is true.
            this.FillCellForWordTable(this.VerificationDetailsListTechnique, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListTechnique, selection, false, true);
            table.Rows[2].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.VerificationDetailsListMethod, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListMethod, selection, false, true);

            table.Rows[3].Cells[1].Range.Select();
            selection = PrepareSelection();
            // A section heading: bold text in the first cell only, with the second cell left
            // empty.
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListGeneral, selection, true, false);

            table.Rows[4].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListSourceItems, selection, false, false);
            table.Rows[4].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListDecompositionLevel, selection, false, false);

            table.Rows[5].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.VerificationDetailsSourceItems, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListSourceItems, selection, false, true);
            table.Rows[5].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.VerificationDetailsDecompositionLevel, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListDecompositionLevel, selection, false, true);

            table.Rows[6].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListObjective, selection, false, false);
            table.Rows[6].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListActivityToPerform, selection, false, false);

            table.Rows[7].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.VerificationDetailsListObjective, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListObjective, selection, false, true);
            table.Rows[7].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.VerificationDetailsActivityToPerform, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListActivityToPerform, selection, false, true);

            table.Rows[8].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListEvaluations, selection, true, false);

            table.Rows[9].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListExpectedEvidence, selection, false, false);
            table.Rows[9].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListObtainedEvidence, selection, false, false);

            table.Rows[10].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.VerificationDetailsListExpectedEvidence, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListExpectedEvidence, selection, false, true);
            table.Rows[10].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.VerificationDetailsObtainedEvidence, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListObtainedEvidence, selection, false, true);

            table.Rows[11].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListExpectedNumericResult, selection, false, false);
            table.Rows[11].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListObtainedNumericResult, selection, false, false);

            table.Rows[12].Cells[1].Range.Select();
            selection = PrepareSelection();
            // Three property names joined by characterSeparator make
            // LoadPropertyContainerInSelection stack three controls in this one cell, each on its
            // own paragraph: expected numeric result, expected quality (ImageBase64) and expected
            // checklist.
            this.FillCellForWordTable(this.VerificationDetailsListExpectedNumericResult + characterSeparator + this.VerificationDetailsListExpectedQuality + characterSeparator + this.ExpectedChecklistPropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListExpectedNumericResult, selection, false, true);
            table.Rows[12].Cells[2].Range.Select();
            selection = PrepareSelection();
            // The obtained side is built the same way, using ObtainedQualityDetail, which is also
            // tagged ImageBase64, as its middle control.
            this.FillCellForWordTable(this.VerificationDetailsObtainedNumericResult + characterSeparator + this.VerificationDetailsObtainedQualityDetail + characterSeparator + this.ObtainedChecklistPropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListObtainedNumericResult, selection, false, true);

            table.Rows[13].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListAutomaticRule, selection, false, false);
            table.Rows[13].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListUseQualityFor, selection, false, false);

            table.Rows[14].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.VerificationDetailsListAutomaticRule, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListAutomaticRule, selection, false, true);
            table.Rows[14].Cells[2].Range.Select();
            selection = PrepareSelection();
            // The 'use quality for' cell is bound to VerificationDetailsQualityKind.
            this.FillCellForWordTable(this.VerificationDetailsQualityKind, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListUseQualityFor, selection, false, true);

            table.Rows[15].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListResult, selection, true, false);

            table.Rows[16].Cells[1].Range.Select();
            selection = PrepareSelection();
            // Only the label text differs between verification and validation; the result control
            // in row 17 is the same in both modes.
            if (!isValidation)
            {
                this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListVerified, selection, false, false);
            }
            else
            {
                FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListVerifiedValidation, selection, false, false);
            }

            table.Rows[16].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListDate, selection, false, false);

            table.Rows[17].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.VerificationDetailsListResult, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListVerified, selection, false, true);
            table.Rows[17].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.ResultDatePropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListDate, selection, false, true);

            table.Rows[18].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListAgent, selection, false, false);
            table.Rows[18].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListArgumentation, selection, false, false);

            table.Rows[19].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.VerificationDetailsListResultAgent, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListAgent, selection, false, true);
            table.Rows[19].Cells[2].Range.Select();
            selection = PrepareSelection();
            // ArgumentationPropertyName is tagged ValueRtf only if it matches
            // VerificationDetailsArgumentation, because that is the field
            // LoadPropertyContainerInSelection compares against.
            this.FillCellForWordTable(this.ArgumentationPropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListArgumentation, selection, false, true);

            table.Rows[20].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListAAllocation, selection, true, false);

            table.Rows[21].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListPerformedBy, selection, false, false);
            table.Rows[21].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.PerformedByPropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListPerformedBy, selection, false, true);

            table.Rows[22].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListEstimatedLabor, selection, false, false);
            table.Rows[22].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListLabor, selection, false, false);

            table.Rows[23].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.EstimatedLaborPropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListEstimatedLabor, selection, false, true);
            table.Rows[23].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.LaborPropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListLabor, selection, false, true);

            table.Rows[24].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListEstimatedFunds, selection, false, false);
            table.Rows[24].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListFunds, selection, false, false);

            table.Rows[25].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.EstimatedFundsPropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListEstimatedFunds, selection, false, true);
            table.Rows[25].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.FundsPropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListFunds, selection, false, true);

            table.Rows[26].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListEstimatedTime, selection, false, false);
            table.Rows[26].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListTime, selection, false, false);

            table.Rows[27].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.EstimatedTimePropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListEstimatedTime, selection, false, true);
            table.Rows[27].Cells[2].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.TimePropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListTime, selection, false, true);

            table.Rows[28].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListFacilityResources, selection, false, false);

            // Facility resources fill only the first cell of rows 28 and 29, so the second cells
            // of those rows stay empty.
            table.Rows[29].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.FacilityResourcesPropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListFacilityResources, selection, false, true);

            table.Rows[30].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListProperties, selection, true, false);

            table.Rows[31].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.PropertiesPropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListProperties, selection, false, true);

            table.Rows[32].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListHistory, selection, true, false);

            table.Rows[33].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(this.HistoryPropertyName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListHistory, selection, false, true);

            table.Rows[34].Cells[1].Range.Select();
            selection = PrepareSelection();
            this.FillCellForWordTable(string.Empty, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListEvidence, selection, true, false);

            table.Rows[35].Cells[1].Range.Select();
            selection = PrepareSelection();
            // The evidence container uses the action artifact type of the chosen mode, shows the
            // artifact's Content property, and carries EvidenceFileName as its parameter.
            if (!isValidation)
            {
                this.FillCellForWordTableWithArtifactContainer(this.verificationActionArtifactTypeName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListEvidence, "Content", EvidenceFileName, selection);
            }
            else
            {
                this.FillCellForWordTableWithArtifactContainer(this.validationActionArtifactTypeName, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationDetailListEvidence, "Content", EvidenceFileName, selection);
            }

            // Merges the two cells of row 35 after the container is placed in cell 1, so the
            // evidence spans the table's width.
            table.Rows[35].Cells[1].Merge(table.Rows[35].Cells[2]);
            // Four moves right from the evidence control, then two paragraphs. The end read
            // afterwards becomes the end of the caller's repeating section, so changing these
            // steps moves that boundary.
            selection.MoveRight();
            selection.MoveRight();
            selection.MoveRight();
            selection.MoveRight();
            selection.TypeParagraph();
            selection.TypeParagraph();
            if (selection != null)
            {
                finalSelection = selection.End;
            }
        }

        /// <summary>
        /// Inserts a two-row, ten-column matrix. Row 1 gets the column labels, row 2 gets one
        /// property control per column, and the whole second row is wrapped in a repeating section
        /// tagged with artifactType. Labels and properties come from GetLabelAndPropertyList and
        /// are matched to columns by position, so both lists must hold exactly ten entries.
        /// isVerification is passed through as that method's isValidation flag.
        /// </summary>
        private void InsertMatrixVerification( string artifactType, bool isVerification = false)
        {
            try
            {
                List<string> labels = null;
                List<string> properties = null;

                this.GetLabelAndPropertyList(ref labels, ref properties, isVerification);

                this.vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);

                Selection selection = Globals.ThisAddIn.Application.Selection;

                // Ten columns, matching the ten labels and properties; a different count would
                // make ElementAt go out of range or leave columns empty.
                Table table = vstoDocument.Tables.Add(selection.Range, 2, 10);
                try
                {
                    table.Style = DefaultTableStyle;
                }
                catch { }

                foreach (Cell headerCell in table.Rows[1].Cells)
                {
                    // ColumnIndex is 1-based, so column 3 reads labels[2].
                    headerCell.Range.Text = labels.ElementAt(headerCell.ColumnIndex - 1);
                }

                var start = 0;
                var end = 0;
                var contador = 0;
                string id;

                foreach (Cell bodyCell in table.Rows[2].Cells)
                {
                    bodyCell.Select();

                    // Argumentation columns become ValueRtf, obtained-quality columns ImageBase64,
                    // and all others Value. The column's property name is the identifier's third
                    // part, compared case-insensitively.
                    if (string.Compare(VerificationDetailsArgumentation, properties.ElementAt(bodyCell.ColumnIndex - 1), true) == 0)
                    {
                        id = string.Format(idendifierCodeFormat, "Meta", "ValueRtf", properties.ElementAt(bodyCell.ColumnIndex - 1), Guid.NewGuid().ToString());
                    }
                    else
                        if (string.Compare(VerificationDetailsObtainedQuality, properties.ElementAt(bodyCell.ColumnIndex - 1), true) == 0)
                    {
                        id = string.Format(idendifierCodeFormat, "Meta", "ImageBase64", properties.ElementAt(bodyCell.ColumnIndex - 1), Guid.NewGuid().ToString());
                    }
                    else
                    {
                        id = string.Format(idendifierCodeFormat, "Meta", "Value", properties.ElementAt(bodyCell.ColumnIndex - 1), Guid.NewGuid().ToString());
                    }

                    // selection is the live application Selection, so after bodyCell.Select() its
                    // range is the current cell and the control lands in it.
                    this.deletableControl = this.vstoDocument.Controls.AddRichTextContentControl(selection.Range, id);
                    this.deletableControl.Title = labels.ElementAt(bodyCell.ColumnIndex - 1);
                    this.deletableControl.LockContents = false;
                    this.deletableControl.PlaceholderText = labels.ElementAt(bodyCell.ColumnIndex - 1);
                    this.deletableControl.Tag = id;

                    // start takes the first cell's start. end is set when the counter reaches the
                    // label count, so with 10 labels it is the tenth cell's end, and start..end
                    // spans the whole data row.
                    if (contador == 0)
                        start = bodyCell.Range.Start;

                    contador++;

                    if (contador == labels.Count())
                        end = bodyCell.Range.End;

                };

                id = string.Format(idendifierCodeFormat, "PrintBlock", "AllContent", artifactType, Guid.NewGuid().ToString());
                // Selecting start..end makes the repeating section below wrap all ten controls.
                Range range = this.vstoDocument.Range(start, end);
                if (range != null)
                    range.Select();
                this.wdContentControlRepeatingSection = this.vstoDocument.Controls.AddContentControl(id,
                    WdContentControlType.wdContentControlRepeatingSection);
                this.wdContentControlRepeatingSection.Title = this.verificationActionArtifactTypeName;
                this.wdContentControlRepeatingSection.LockContents = false;
                // The tag repeats the identifier used to create the section.
                this.wdContentControlRepeatingSection.Tag = id;
            }
            catch (Exception exception)
            {
                // Errors are logged and swallowed, so a partly filled matrix can stay in the
                // document.
                Core.Logging.CoreLog.GetInstance().WriteException(exception);
            }
        }

        /// <summary>
        /// Fills two new parallel lists of ten entries in matching column order: Id, Project,
        /// Document, Text, Phase, Result, Result date, Agent, Argumentation, and a last column
        /// whose label is Correctness and whose property is the obtained quality. isValidation
        /// swaps only the result and result-date labels; the property list is the same in both
        /// modes.
        /// </summary>
        private void GetLabelAndPropertyList(ref List<string> label, ref List<string> properties, bool isValidation= false)
        {
            label = new List<string>();
            properties = new List<string>();

            label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationMatrixIdColumn);
            label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationMatrixProject);
            label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationMatrixDocument);
            label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationMatrixText);
            label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationMatrixPhase);
            //Verification / Validation
            if (!isValidation)
            {
                label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationMatrixVerified);
                label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationMatrixVerifiedDate);
            }
            else
            {
                label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ValidationMatrixVerified);
                label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ValidationMatrixVerifiedDate);
            }
            
            //Verification / Validation
            label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationMatrixAgent);
            label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationMatrixArgumentation);
            label.Add(Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.VerificationMatrixCorrectness);

            // The order must stay aligned with the labels above, because InsertMatrixVerification
            // pairs the two lists by index.
            properties.Add(this.WorkproductIdPropertyName);
            properties.Add(this.ProjectNamePropertyName);
            properties.Add(this.DocumentNamePropertyName);
            properties.Add(this.WorkproductTextPropertyName);
            properties.Add(this.VerificationDetailsListPhase);
            properties.Add(this.VerificationDetailsListResult);
            properties.Add(this.VerificationDetailsResultDate);
            properties.Add(this.VerificationDetailsListResultAgent);
            properties.Add(this.VerificationDetailsArgumentation);
            properties.Add(this.VerificationDetailsObtainedQuality);
        }
        
        /// <summary>
        /// Fills one detail-table cell at the selection. When isOnlyPropertyContainer is true, it
        /// adds property controls titled with textToCell and returns. Otherwise it types
        /// textToCell, in bold when isBold is true. Nothing happens when textToCell is null or
        /// empty or the selection is null, which is why the property cells pass a non-empty label
        /// as title.
        /// </summary>
        private void FillCellForWordTable(string property, string textToCell, Selection TextSelected, bool isBold, bool isOnlyPropertyContainer)
        {
            if (!string.IsNullOrEmpty(textToCell) && TextSelected != null)
            {
                if (isOnlyPropertyContainer)
                {
                    this.LoadPropertyContainerInSelection(TextSelected, property, textToCell);
                    return;
                }
                // Bold is set on the selection's range before typing, so the typed label picks up
                // that setting.
                TextSelected.Range.Bold = isBold ? 1 : 0;
                TextSelected.TypeText(textToCell);
            }
        }

        /// <summary>
        /// Adds a rich text control whose name and tag are an 'Artifact' identifier: the displayed
        /// artifact property, the artifact type and a Guid, followed by characterSeparator,
        /// ParameterSeparatorChar and the parameter. Nothing happens when the selection is null or
        /// artifactPropertyToDisplay is null or empty. The caller must have set vstoDocument, and
        /// temporalId is overwritten.
        /// </summary>
        private void FillCellForWordTableWithArtifactContainer(string artifact, string title, string artifactPropertyToDisplay, string artifactParameter, Selection TextSelected)
        {
            if (TextSelected != null && !string.IsNullOrEmpty(artifactPropertyToDisplay))
            {
                temporalId = string.Format(idendifierCodeFormat, "Artifact", artifactPropertyToDisplay, artifact, Guid.NewGuid().ToString());
                temporalId = temporalId + characterSeparator + ParameterSeparatorChar + artifactParameter;
                this.deletableControl = this.vstoDocument.Controls.AddRichTextContentControl(TextSelected.Range, temporalId);

                this.deletableControl.Title = title;
                this.deletableControl.LockContents = false;
                this.deletableControl.PlaceholderText = title;
                this.deletableControl.Tag = temporalId;
                this.deletableControl.Range.Select();
            }
        }

        /// <summary>
        /// Adds one or more property controls at the selection, titled with title minus any colons.
        /// A property without characterSeparator gets one control. Otherwise each split part gets
        /// its own control on a new paragraph. Each identifier's mode is ValueRtf, ImageBase64 or
        /// Value, chosen by case-insensitive comparison with fixed property-name fields. Requires
        /// vstoDocument to be set.
        /// </summary>
        private void LoadPropertyContainerInSelection(Selection TextSelected, string property, string title)
        {
            string id = string.Empty;

            // The property must not be null here, since Contains is called on it.
            if (!property.Contains(characterSeparator))
            {
                id = string.Format(idendifierCodeFormat, "Meta", "Value", property, Guid.NewGuid().ToString());
                
                // Seven names select ValueRtf and three select ImageBase64. A property matching
                // neither keeps the plain Value identifier, which is formatted again with a new
                // Guid below.
                if (string.Compare(VerificationDetailsArgumentation, property, true) == 0 ||
                    string.Compare(VerificationDetailsListObjective, property, true) == 0 ||
                    string.Compare(ActivityToPerformPropertyName, property, true) == 0 ||
                    string.Compare(ExpectedEvidencePropertyName, property, true) == 0 ||
                    string.Compare(ObtainedEvidencePropertyName, property, true) == 0 ||
                    string.Compare(VerificationDetailsFacilityResources, property, true) == 0 ||
                    string.Compare(HistoryPropertyName, property, true) == 0)
                {
                    id = string.Format(idendifierCodeFormat, "Meta", "ValueRtf", property, Guid.NewGuid().ToString());
                }
                else if (string.Compare(VerificationDetailsObtainedQuality, property, true) == 0 ||
                    string.Compare(VerificationDetailsListExpectedQuality, property, true) == 0 ||
                    string.Compare(VerificationDetailsObtainedQualityDetail, property, true) == 0)
                {
                    id = string.Format(idendifierCodeFormat, "Meta", "ImageBase64", property, Guid.NewGuid().ToString());
                }
                else
                {
                    id = string.Format(idendifierCodeFormat, "Meta", "Value", property, Guid.NewGuid().ToString());
                }
               
                this.deletableControl = this.vstoDocument.Controls.AddRichTextContentControl(TextSelected.Range, id);
                // Colons are removed from titles, so a label such as "Project:" becomes "Project"
                // for both the title and the placeholder.
                this.deletableControl.Title = title.Replace(":", string.Empty);
                this.deletableControl.LockContents = false;
                this.deletableControl.PlaceholderText = title.Replace(":", string.Empty);
                this.deletableControl.Tag = id;
                this.deletableControl.Range.Select();
            }
            else
            {
                bool firstContent = true;
                // StringSplitOptions.None keeps empty parts, so "A($TRC_SEP$)($TRC_SEP$)B" yields
                // three parts and the empty middle one still gets a control.
                foreach (String prop in property.Split(new[] {characterSeparator}, StringSplitOptions.None))
                {
                    id = string.Format(idendifierCodeFormat, "Meta", "Value", prop, Guid.NewGuid().ToString());

                    if (string.Compare(VerificationDetailsArgumentation, prop, true) == 0 ||
                        string.Compare(VerificationDetailsListObjective, prop, true) == 0 ||
                        string.Compare(ActivityToPerformPropertyName, prop, true) == 0 ||
                        string.Compare(ExpectedEvidencePropertyName, prop, true) == 0 ||
                        string.Compare(ObtainedEvidencePropertyName, prop, true) == 0 ||
                        string.Compare(VerificationDetailsFacilityResources, prop, true) == 0 ||
                        string.Compare(HistoryPropertyName, prop, true) == 0)
                    {
                        id = string.Format(idendifierCodeFormat, "Meta", "ValueRtf", prop, Guid.NewGuid().ToString());
                    }
                    else if (string.Compare(VerificationDetailsObtainedQuality, prop, true) == 0 ||
                    string.Compare(VerificationDetailsListExpectedQuality, prop, true) == 0 ||
                    string.Compare(VerificationDetailsObtainedQualityDetail, prop, true) == 0)
                    {
                        id = string.Format(idendifierCodeFormat, "Meta", "ImageBase64", prop, Guid.NewGuid().ToString());
                    }
                    else
                    {
                        id = string.Format(idendifierCodeFormat, "Meta", "Value", prop, Guid.NewGuid().ToString());
                    }
                    // The first control goes at the current selection; each later one is placed
                    // after a new paragraph.
                    if (firstContent)
                    {
                        firstContent = false;
                    }
                    else
                    {
                        // Moves one character right from the previously selected control, types a
                        // paragraph and adds the next control there. For three parts, this puts
                        // the controls on three lines in the same cell.
                        TextSelected.MoveRight(WdUnits.wdCharacter, 1);
                        TextSelected.TypeText("");
                        TextSelected.TypeParagraph();
                        TextSelected.TypeText("");
                    }
                    this.deletableControl = this.vstoDocument.Controls.AddRichTextContentControl(TextSelected.Range, id);
                    this.deletableControl.Title = title.Replace(":", string.Empty);
                    this.deletableControl.LockContents = false;
                    this.deletableControl.PlaceholderText = title.Replace(":", string.Empty);
                    this.deletableControl.Tag = id;
                    this.deletableControl.Range.Select();
                }
            }
        }

        /// <summary>
        /// Returns the application's current Selection, which may be null. When it is not null, it
        /// is read again inside a try so any failure is logged, in which case the first value is
        /// returned.
        /// </summary>
        private static Selection PrepareSelection()
        {
            Selection selection = Globals.ThisAddIn.Application.Selection;
            if (selection != null)
                try
                {
                    selection = Globals.ThisAddIn.Application.Selection;
                }
                catch (Exception ex)
                {
                    Core.Logging.CoreLog.GetInstance().WriteException(ex);
                }
            return selection;
        }

        #endregion

        #region Verification Menú

        #region VerificationProject
       
        /// <summary>
        /// Inserts a project-id field. The identifier is
        /// Meta($TRC_SEP$)Value($TRC_SEP$)&lt;ProjectIdPropertyName&gt;($TRC_SEP$)&lt;Guid&gt;, and
        /// the verification project artifact type tags the repeating section. The field is placed
        /// inside a table only when chckBoxTabular is checked.
        /// </summary>
        private void VerificationProject_Click(object sender, RibbonControlEventArgs e)
        {

            temporalId = string.Format(idendifierCodeFormat, "Meta", "Value", this.ProjectIdPropertyName, Guid.NewGuid().ToString());

            // Identify if the passed workproduct will be treated as a table
            bool tabular = false;
            // The checkbox is hidden on the ribbon, so this follows its current Checked state.
            if (this.chckBoxTabular.Checked)
            {
                tabular = true;
            }
            InsertElement(temporalId, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ProjectId, this.verificationProjectArtifactTypeName, tabular);

        }

        /// <summary>
        /// Same as the project-id button, but bound to ProjectNamePropertyName and titled with the
        /// project-name resource.
        /// </summary>
        private void VerificationProjectName_Click(object sender, RibbonControlEventArgs e)
        {
            temporalId = string.Format(idendifierCodeFormat, "Meta", "Value", this.ProjectNamePropertyName, Guid.NewGuid().ToString());

            // Identify if the passed workproduct will be treated as a table
            bool tabular = false;
            if (this.chckBoxTabular.Checked)
            {
                tabular = true;
            }
            
            InsertElement(temporalId, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ProjectName, verificationProjectArtifactTypeName, tabular);
            
        }
        #endregion

        #region VerificationDocument
        /// <summary>
        /// Inserts a document-id field tagged with the verification document artifact type; table
        /// layout depends on chckBoxTabular.
        /// </summary>
        private void VerificationDocument_Click_1(object sender, RibbonControlEventArgs e)
        {

            temporalId = string.Format(idendifierCodeFormat, "Meta", "Value", this.DocumentIdPropertyName, Guid.NewGuid().ToString());

            // Identify if the passed workproduct will be treated as a table
            bool tabular = false;
            if (this.chckBoxTabular.Checked)
            {
                tabular = true;
            }
            InsertElement(temporalId, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.DocumentID, verificationDocumentArtifactTypeName, tabular);
        }

        /// <summary>
        /// Inserts a document-name field bound to DocumentNamePropertyName, tagged with the
        /// verification document artifact type.
        /// </summary>
        private void VerificationDocumentName_Click(object sender, RibbonControlEventArgs e)
        {
            temporalId = string.Format(idendifierCodeFormat, "Meta", "Value", DocumentNamePropertyName, Guid.NewGuid().ToString());

            // Identify if the passed workproduct will be treated as a table
            bool tabular = false;
            if (this.chckBoxTabular.Checked)
            {
                tabular = true;
            }
            InsertElement(temporalId, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.DocumentName, verificationDocumentArtifactTypeName, tabular);

        }
        #endregion

        #region VerificationDetailsList
        /// <summary>
        /// Builds one verification details block: the header table, then the detail table.
        /// Everything from the header's start to the detail table's end is wrapped in a repeating
        /// section tagged with the verification action artifact type, and a page break follows it.
        /// For example, a header starting at 100 and a detail table ending at 2400 give Range(100,
        /// 2400) as the section. Exceptions from the builders are not caught here.
        /// </summary>
        private void VerificationDetailsList_Click(object sender, RibbonControlEventArgs e)
        {
            int initialSelection = 0;
            int finalSelection = 0;
            int initialContentControl=0;
            int finalContentControl =0;
            Selection selection = PrepareSelection();
            
            // The builders below wrap the active document again themselves, so this mainly ensures
            // vstoDocument is set before Range is called.
            this.vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            
            this.InsertHeaderVerificationDetailsList(ref initialSelection, ref finalSelection);
            this.InsertDetailVerificationDetailsList(ref initialContentControl, ref finalContentControl);
           
            selection = PrepareSelection();
            
            // Only the header's start and the detail table's end bound the section. The header's
            // end and the detail table's start are not used.
            Range range = this.vstoDocument.Range(initialSelection, finalContentControl);
            if (range != null)
                range.Select();
            
            // The section is added at the current selection, which is the range selected just
            // above.
            this.wdContentControlRepeatingSection = this.vstoDocument.Controls.AddContentControl(string.Format(idendifierCodeFormat, "PrintBlock", "AllContent", verificationActionArtifactTypeName, Guid.NewGuid().ToString()), WdContentControlType.wdContentControlRepeatingSection);
            this.wdContentControlRepeatingSection.Tag = string.Format(idendifierCodeFormat, "PrintBlock", "AllContent", verificationActionArtifactTypeName, Guid.NewGuid().ToString());
            this.wdContentControlRepeatingSection.Title = verificationActionArtifactTypeName;
            this.wdContentControlRepeatingSection.LockContents = false;

           
            // A collapsed range at the detail table's end, from which three moves right are made
            // before the page break is inserted.
            range = this.vstoDocument.Range(finalContentControl, finalContentControl);
            if (range != null)
            {
                range.Select();
                selection = PrepareSelection();
                selection.MoveRight();
                selection.MoveRight();
                selection.MoveRight();
                object breakType= WdBreakType.wdPageBreak;
                // The page break makes each details block start on its own page.
                selection.InsertBreak(ref breakType);
            } 
        }

        #endregion
       
        #region VerificationStatus

        /// <summary>
        /// Requirements-treated chart for verification: the treated and total work-product groups
        /// with StatusChartColor, titled StatusRequirementTreated and tagged with the verification
        /// status-diagram type.
        /// </summary>
        private void btnRequirementsTreated_Click(object sender, RibbonControlEventArgs e)
        {
            InsertStatusChart(StatusChartTreatedTotalTreated, StatusChartTreatedTotalTreated,
                StatusChartTreatedTotalWorkProduct, StatusChartTreatedTotalWorkProduct,
                Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.StatusRequirementTreated, StatusChartColor, verificationStatusDiagramArtifactTypeName);
        }
        /// <summary>
        /// Consumed-labor chart for verification: the estimated-labor and total-labor groups with
        /// the labor color.
        /// </summary>
        private void requirementsConsumedLabor_Click(object sender, RibbonControlEventArgs e)
        {
            InsertStatusChart(StatusChartTreatedTotalEstimatedLabor, StatusChartTreatedTotalEstimatedLabor,
                StatusChartTreatedTotalLabor, StatusChartTreatedTotalLabor,
                Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.StatusConsumedLabor, StatusChartTreatedLaborColor, verificationStatusDiagramArtifactTypeName);
        }
        /// <summary>
        /// Consumed-time chart for verification: the consumed-time and total-time groups with the
        /// time color.
        /// </summary>
        private void btnConsumedTime_Click(object sender, RibbonControlEventArgs e)
        {
            InsertStatusChart(StatusChartTreatedTotalConsumedTime, StatusChartTreatedTotalConsumedTime,
                StatusChartTreatedTotalTime, StatusChartTreatedTotalTime,
                Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.StatusConsumedTime, StatusChartTreatedColorConsumedTime, verificationStatusDiagramArtifactTypeName);
        }
        /// <summary>
        /// Expended-funds chart for verification: the estimated-funds and total-funds groups with
        /// the funds color.
        /// </summary>
        private void btnExpendedFounds_Click(object sender, RibbonControlEventArgs e)
        {
            InsertStatusChart(StatusChartTreatedTotalEstimatedFunds, StatusChartTreatedTotalEstimatedFunds,
                StatusChartTreatedTotalFunds, StatusChartTreatedTotalFunds,
                Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.StatusExpendedFunds, StatusChartTreatedColorFunds, verificationStatusDiagramArtifactTypeName);
        }

        #endregion

        #region VerificationMatrix
        /// <summary>
        /// Inserts a verification matrix row wrapped in a repeating section tagged with the
        /// verification action artifact type.
        /// </summary>
        private void VerificationMatrix_Click(object sender, RibbonControlEventArgs e)
        {
            this.InsertMatrixVerification(this.verificationActionArtifactTypeName, false);
        }
        #endregion

        #endregion

        #region Validation Menú
        /// <summary>
        /// Wired to the validation state-diagram button. It inserts the pie diagram with the
        /// validation status-diagram type and validation flag, then adds two paragraphs as the
        /// verification diagram button does.
        /// </summary>
        private void button1_Click(object sender, RibbonControlEventArgs e)
        {
            this.InsertPieDiagram(this.validationStatusDiagramArtifactTypeName, true);
            Selection selection = PrepareSelection();
            // Move down one paragraph
            this.MoveRight(selection);
            // Needed because MoveRight swallows a failure on a null selection.
            if (selection != null)
                selection.TypeParagraph();
            if (selection != null)
                selection.TypeParagraph();
        }
        #region ValidationProject
        private void ValidationProject_Click(object sender, RibbonControlEventArgs e)
        {

        }

        /// <summary>
        /// Inserts a project-id field like the verification button, but tagged with the validation
        /// project artifact type.
        /// </summary>
        private void btnValidationProjectId_Click(object sender, RibbonControlEventArgs e)
        {
            temporalId = string.Format(idendifierCodeFormat, "Meta", "Value", this.ProjectIdPropertyName, Guid.NewGuid().ToString());

            // Identify if the passed workproduct will be treated as a table
            bool tabular = false;
            if (this.chckBoxTabular.Checked)
                tabular = true;

            InsertElement(temporalId, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ProjectId, validationProjectArtifactTypeName, tabular);
        }

        /// <summary>
        /// Inserts a project-name field tagged with the validation project artifact type.
        /// </summary>
        private void btnValidationProjectName_Click(object sender, RibbonControlEventArgs e)
        {
            temporalId = string.Format(idendifierCodeFormat, "Meta", "Value", ProjectNamePropertyName, Guid.NewGuid().ToString());

            // Identify if the passed workproduct will be treated as a table
            bool tabular = false;
            if (this.chckBoxTabular.Checked)
                tabular = true;

            InsertElement(temporalId, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ProjectName, validationProjectArtifactTypeName, tabular);
        }
        #endregion

        #region ValidationDocument
        /// <summary>
        /// Inserts a document-id field tagged with the validation document artifact type.
        /// </summary>
        private void btnValidationDocumentId_Click(object sender, RibbonControlEventArgs e)
        {
            temporalId = string.Format(idendifierCodeFormat, "Meta", "Value", DocumentIdPropertyName, Guid.NewGuid().ToString());

            // Identify if the passed workproduct will be treated as a table
            bool tabular = false;
            if (this.chckBoxTabular.Checked)
                tabular = true;

            InsertElement(temporalId, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.DocumentID, validationDocumentArtifactTypeName, tabular);
        }

        /// <summary>
        /// Inserts a document-name field tagged with the validation document artifact type.
        /// </summary>
        private void btnValidationDocumentName_Click(object sender, RibbonControlEventArgs e)
        {
            temporalId = string.Format(idendifierCodeFormat, "Meta", "Value", DocumentNamePropertyName, Guid.NewGuid().ToString());

            // Identify if the passed workproduct will be treated as a table
            bool tabular = false;
            if (this.chckBoxTabular.Checked)
                tabular = true;

            InsertElement(temporalId, Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.DocumentName, validationDocumentArtifactTypeName, tabular);
        }
        #endregion

        #region ValidationDetailsList
        /// <summary>
        /// Same flow as VerificationDetailsList_Click, but the detail table is built in validation
        /// mode. The section's tag and title use the validation action artifact type.
        /// </summary>
        private void btnValidationDetailsList_Click(object sender, RibbonControlEventArgs e)
        {
            int initialSelection = 0;
            int finalSelection = 0;
            int initialContentControl = 0;
            int finalContentControl = 0;

            Selection selection = PrepareSelection();

            this.vstoDocument = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);

            this.InsertHeaderVerificationDetailsList(ref initialSelection, ref finalSelection);
            this.InsertDetailVerificationDetailsList(ref initialContentControl, ref finalContentControl, true);

            selection = PrepareSelection();

            // The section runs from the header table's start to the detail table's end, as in the
            // verification handler.
            Range range = this.vstoDocument.Range(initialSelection, finalContentControl);
            if (range != null)
                range.Select();

            this.wdContentControlRepeatingSection = this.vstoDocument.Controls.AddContentControl(string.Format(idendifierCodeFormat, "PrintBlock", "AllContent", verificationActionArtifactTypeName, Guid.NewGuid().ToString()), WdContentControlType.wdContentControlRepeatingSection);
            this.wdContentControlRepeatingSection.Tag = string.Format(idendifierCodeFormat, "PrintBlock", "AllContent", validationActionArtifactTypeName, Guid.NewGuid().ToString());
            this.wdContentControlRepeatingSection.Title = validationActionArtifactTypeName;
            this.wdContentControlRepeatingSection.LockContents = false;

            
            range = this.vstoDocument.Range(finalContentControl, finalContentControl);
            if (range != null)
            {
                range.Select();
                selection = PrepareSelection();
                selection.MoveRight();
                selection.MoveRight();
                selection.MoveRight();
                object breakType = WdBreakType.wdPageBreak;
                // The page break after the block makes the next insertion start on a new page.
                selection.InsertBreak(ref breakType);
            }
        }
        #endregion

        #region ValidationStatus
       
        /// <summary>
        /// Requirements-treated chart for validation: the same inputs as the verification button,
        /// titled with the validation resource and tagged with the validation status-diagram type.
        /// </summary>
        private void ValidationRequTreated_Click(object sender, RibbonControlEventArgs e)
        {
            InsertStatusChart(StatusChartTreatedTotalTreated,StatusChartTreatedTotalTreated,
                StatusChartTreatedTotalWorkProduct, StatusChartTreatedTotalWorkProduct,
                Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.StatusRequirementTreatedValidation, StatusChartColor, validationStatusDiagramArtifactTypeName);
        }
        /// <summary>
        /// Consumed-labor chart for validation, tagged with the validation status-diagram type.
        /// </summary>
        private void ValidationTotalConsumedLabor_Click(object sender, RibbonControlEventArgs e)
        {
            InsertStatusChart( StatusChartTreatedTotalEstimatedLabor, StatusChartTreatedTotalEstimatedLabor,
                StatusChartTreatedTotalLabor, StatusChartTreatedTotalLabor,
                Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.StatusConsumedLaborValidation, StatusChartTreatedLaborColor, validationStatusDiagramArtifactTypeName);
        }
        /// <summary>
        /// Consumed-time chart for validation, tagged with the validation status-diagram type.
        /// </summary>
        private void ValidationTotalConsumedTime_Click(object sender, RibbonControlEventArgs e)
        {
            InsertStatusChart(StatusChartTreatedTotalConsumedTime, StatusChartTreatedTotalConsumedTime,
                StatusChartTreatedTotalTime, StatusChartTreatedTotalTime,
                Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.StatusConsumedTimeValidation, StatusChartTreatedColorConsumedTime, validationStatusDiagramArtifactTypeName);
        }
        /// <summary>
        /// Expended-funds chart for validation, tagged with the validation status-diagram type.
        /// </summary>
        private void ValidationTotalExpendedFounds_Click(object sender, RibbonControlEventArgs e)
        {
            InsertStatusChart(StatusChartTreatedTotalEstimatedFunds, StatusChartTreatedTotalEstimatedFunds,
                StatusChartTreatedTotalFunds, StatusChartTreatedTotalFunds,
                Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.StatusExpendedFundsValidation, StatusChartTreatedColorFunds, validationStatusDiagramArtifactTypeName);
        }
        #endregion

        #region ValidationMatrix
        private void ValidationMatrix_Click(object sender, RibbonControlEventArgs e)
        {

        }
        #endregion

        #region ValidationVew
        /// <summary>
        /// Inserts a matrix row whose repeating-section identifier carries the validation action
        /// artifact type.
        /// </summary>
        private void btnValidationView_Click(object sender, RibbonControlEventArgs e)
        {
            this.InsertMatrixVerification(this.validationActionArtifactTypeName, false);
        }
        #endregion
        
        #endregion

        #region Constructor
        /// <summary>
        /// Passes the ribbon factory to the base class, then builds the tab, groups, buttons and
        /// event wiring in InitializeComponent.
        /// </summary>
        public VerificationValidationRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
        }


        #endregion


        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets the base class
        /// release the ribbon.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.VerificationValidation = this.Factory.CreateRibbonTab();
            this.groupVerification = this.Factory.CreateRibbonGroup();
            this.VerificationStatusDiagram = this.Factory.CreateRibbonButton();
            this.menuStatusDiagram = this.Factory.CreateRibbonMenu();
            this.btnRequirementsTreated = this.Factory.CreateRibbonButton();
            this.requirementsConsumedLabor = this.Factory.CreateRibbonButton();
            this.btnConsumedTime = this.Factory.CreateRibbonButton();
            this.btnExpendedFounds = this.Factory.CreateRibbonButton();
            this.mnuProject = this.Factory.CreateRibbonMenu();
            this.VerificationProject = this.Factory.CreateRibbonButton();
            this.VerificationProjectName = this.Factory.CreateRibbonButton();
            this.menuVerificationDocument = this.Factory.CreateRibbonMenu();
            this.VerificationDocument = this.Factory.CreateRibbonButton();
            this.VerificationDocumentName = this.Factory.CreateRibbonButton();
            this.VerificationDetailsList = this.Factory.CreateRibbonButton();
            this.VerificationMatrix = this.Factory.CreateRibbonButton();
            this.chckBoxTabular = this.Factory.CreateRibbonCheckBox();
            this.groupValidation = this.Factory.CreateRibbonGroup();
            this.btnValidationStatusDiagram = this.Factory.CreateRibbonButton();
            this.menu3 = this.Factory.CreateRibbonMenu();
            this.ValidationRequTreated = this.Factory.CreateRibbonButton();
            this.ValidationTotalConsumedLabor = this.Factory.CreateRibbonButton();
            this.ValidationTotalConsumedTime = this.Factory.CreateRibbonButton();
            this.ValidationTotalExpendedFounds = this.Factory.CreateRibbonButton();
            this.menu1 = this.Factory.CreateRibbonMenu();
            this.btnValidationProjectId = this.Factory.CreateRibbonButton();
            this.btnValidationProjectName = this.Factory.CreateRibbonButton();
            this.menu2 = this.Factory.CreateRibbonMenu();
            this.btnValidationDocumentId = this.Factory.CreateRibbonButton();
            this.btnValidationDocumentName = this.Factory.CreateRibbonButton();
            this.btnValidationDetailsList = this.Factory.CreateRibbonButton();
            this.btnValidationView = this.Factory.CreateRibbonButton();
            this.VerificationValidation.SuspendLayout();
            this.groupVerification.SuspendLayout();
            this.groupValidation.SuspendLayout();
            this.SuspendLayout();
            // 
            // VerificationValidation
            // 
            this.VerificationValidation.Groups.Add(this.groupVerification);
            this.VerificationValidation.Groups.Add(this.groupValidation);
            this.VerificationValidation.Label = "V&&V Report Plugin";
            this.VerificationValidation.Name = "VerificationValidation";
            // 
            // groupVerification
            // 
            this.groupVerification.Items.Add(this.VerificationStatusDiagram);
            this.groupVerification.Items.Add(this.menuStatusDiagram);
            this.groupVerification.Items.Add(this.mnuProject);
            this.groupVerification.Items.Add(this.menuVerificationDocument);
            this.groupVerification.Items.Add(this.VerificationDetailsList);
            this.groupVerification.Items.Add(this.VerificationMatrix);
            this.groupVerification.Items.Add(this.chckBoxTabular);
            this.groupVerification.Label = "Verification";
            this.groupVerification.Name = "groupVerification";
            // 
            // VerificationStatusDiagram
            // 
            this.VerificationStatusDiagram.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.VerificationStatusDiagram.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.pie_chart;
            this.VerificationStatusDiagram.Label = "Verification State Diagram";
            this.VerificationStatusDiagram.Name = "VerificationStatusDiagram";
            this.VerificationStatusDiagram.ShowImage = true;
            this.VerificationStatusDiagram.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.VerificationStatusDiagram_Click);
            // 
            // menuStatusDiagram
            // 
            this.menuStatusDiagram.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.menuStatusDiagram.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.Status_Chart;
            this.menuStatusDiagram.Items.Add(this.btnRequirementsTreated);
            this.menuStatusDiagram.Items.Add(this.requirementsConsumedLabor);
            this.menuStatusDiagram.Items.Add(this.btnConsumedTime);
            this.menuStatusDiagram.Items.Add(this.btnExpendedFounds);
            this.menuStatusDiagram.Label = "Score Board";
            this.menuStatusDiagram.Name = "menuStatusDiagram";
            this.menuStatusDiagram.ShowImage = true;
            // 
            // btnRequirementsTreated
            // 
            this.btnRequirementsTreated.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.Status_Chart;
            this.btnRequirementsTreated.Label = "Requirements treated";
            this.btnRequirementsTreated.Name = "btnRequirementsTreated";
            this.btnRequirementsTreated.ShowImage = true;
            this.btnRequirementsTreated.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnRequirementsTreated_Click);
            // 
            // requirementsConsumedLabor
            // 
            this.requirementsConsumedLabor.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.Status_Chart;
            this.requirementsConsumedLabor.Label = "Total Consumed labor";
            this.requirementsConsumedLabor.Name = "requirementsConsumedLabor";
            this.requirementsConsumedLabor.ShowImage = true;
            this.requirementsConsumedLabor.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.requirementsConsumedLabor_Click);
            // 
            // btnConsumedTime
            // 
            this.btnConsumedTime.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.Status_Chart;
            this.btnConsumedTime.Label = "Total Consumed time";
            this.btnConsumedTime.Name = "btnConsumedTime";
            this.btnConsumedTime.ShowImage = true;
            this.btnConsumedTime.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnConsumedTime_Click);
            // 
            // btnExpendedFounds
            // 
            this.btnExpendedFounds.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.Status_Chart;
            this.btnExpendedFounds.Label = "Total Expended founds";
            this.btnExpendedFounds.Name = "btnExpendedFounds";
            this.btnExpendedFounds.ShowImage = true;
            this.btnExpendedFounds.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnExpendedFounds_Click);
            // 
            // mnuProject
            // 
            this.mnuProject.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconYellow;
            this.mnuProject.Items.Add(this.VerificationProject);
            this.mnuProject.Items.Add(this.VerificationProjectName);
            this.mnuProject.Label = "Verification Project";
            this.mnuProject.Name = "mnuProject";
            this.mnuProject.ShowImage = true;
            // 
            // VerificationProject
            // 
            this.VerificationProject.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconYellow;
            this.VerificationProject.Label = "Verification Project Id";
            this.VerificationProject.Name = "VerificationProject";
            this.VerificationProject.ShowImage = true;
            this.VerificationProject.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.VerificationProject_Click);
            // 
            // VerificationProjectName
            // 
            this.VerificationProjectName.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconYellow;
            this.VerificationProjectName.Label = "Verification Project Name";
            this.VerificationProjectName.Name = "VerificationProjectName";
            this.VerificationProjectName.ShowImage = true;
            this.VerificationProjectName.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.VerificationProjectName_Click);
            // 
            // menuVerificationDocument
            // 
            this.menuVerificationDocument.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconYellow;
            this.menuVerificationDocument.Items.Add(this.VerificationDocument);
            this.menuVerificationDocument.Items.Add(this.VerificationDocumentName);
            this.menuVerificationDocument.Label = "Verification Document";
            this.menuVerificationDocument.Name = "menuVerificationDocument";
            this.menuVerificationDocument.ShowImage = true;
            // 
            // VerificationDocument
            // 
            this.VerificationDocument.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconYellow;
            this.VerificationDocument.Label = "Verification Document Id";
            this.VerificationDocument.Name = "VerificationDocument";
            this.VerificationDocument.ShowImage = true;
            this.VerificationDocument.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.VerificationDocument_Click_1);
            // 
            // VerificationDocumentName
            // 
            this.VerificationDocumentName.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconYellow;
            this.VerificationDocumentName.Label = "Verification Document Name";
            this.VerificationDocumentName.Name = "VerificationDocumentName";
            this.VerificationDocumentName.ShowImage = true;
            this.VerificationDocumentName.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.VerificationDocumentName_Click);
            // 
            // VerificationDetailsList
            // 
            this.VerificationDetailsList.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.VerificationDetailsList.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconYellow;
            this.VerificationDetailsList.Label = "Verification Details List";
            this.VerificationDetailsList.Name = "VerificationDetailsList";
            this.VerificationDetailsList.ShowImage = true;
            this.VerificationDetailsList.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.VerificationDetailsList_Click);
            // 
            // VerificationMatrix
            // 
            this.VerificationMatrix.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.VerificationMatrix.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.role_application_matrix_512;
            this.VerificationMatrix.Label = "Verification View";
            this.VerificationMatrix.Name = "VerificationMatrix";
            this.VerificationMatrix.ShowImage = true;
            this.VerificationMatrix.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.VerificationMatrix_Click);
            // 
            // chckBoxTabular
            // 
            this.chckBoxTabular.Label = "Table";
            this.chckBoxTabular.Name = "chckBoxTabular";
            this.chckBoxTabular.Visible = false;
            // 
            // groupValidation
            // 
            this.groupValidation.Items.Add(this.btnValidationStatusDiagram);
            this.groupValidation.Items.Add(this.menu3);
            this.groupValidation.Items.Add(this.menu1);
            this.groupValidation.Items.Add(this.menu2);
            this.groupValidation.Items.Add(this.btnValidationDetailsList);
            this.groupValidation.Items.Add(this.btnValidationView);
            this.groupValidation.Label = "Validation";
            this.groupValidation.Name = "groupValidation";
            // 
            // btnValidationStatusDiagram
            // 
            this.btnValidationStatusDiagram.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnValidationStatusDiagram.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.pie_chart;
            this.btnValidationStatusDiagram.Label = "Validation State Diagram";
            this.btnValidationStatusDiagram.Name = "btnValidationStatusDiagram";
            this.btnValidationStatusDiagram.ShowImage = true;
            this.btnValidationStatusDiagram.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button1_Click);
            // 
            // menu3
            // 
            this.menu3.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.menu3.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.Status_Chart;
            this.menu3.Items.Add(this.ValidationRequTreated);
            this.menu3.Items.Add(this.ValidationTotalConsumedLabor);
            this.menu3.Items.Add(this.ValidationTotalConsumedTime);
            this.menu3.Items.Add(this.ValidationTotalExpendedFounds);
            this.menu3.Label = "Score Board";
            this.menu3.Name = "menu3";
            this.menu3.ShowImage = true;
            // 
            // ValidationRequTreated
            // 
            this.ValidationRequTreated.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.Status_Chart;
            this.ValidationRequTreated.Label = "Requirements treated";
            this.ValidationRequTreated.Name = "ValidationRequTreated";
            this.ValidationRequTreated.ShowImage = true;
            this.ValidationRequTreated.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ValidationRequTreated_Click);
            // 
            // ValidationTotalConsumedLabor
            // 
            this.ValidationTotalConsumedLabor.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.Status_Chart;
            this.ValidationTotalConsumedLabor.Label = "Total Consumed labor";
            this.ValidationTotalConsumedLabor.Name = "ValidationTotalConsumedLabor";
            this.ValidationTotalConsumedLabor.ShowImage = true;
            this.ValidationTotalConsumedLabor.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ValidationTotalConsumedLabor_Click);
            // 
            // ValidationTotalConsumedTime
            // 
            this.ValidationTotalConsumedTime.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.Status_Chart;
            this.ValidationTotalConsumedTime.Label = "Total Consumed time";
            this.ValidationTotalConsumedTime.Name = "ValidationTotalConsumedTime";
            this.ValidationTotalConsumedTime.ShowImage = true;
            this.ValidationTotalConsumedTime.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ValidationTotalConsumedTime_Click);
            // 
            // ValidationTotalExpendedFounds
            // 
            this.ValidationTotalExpendedFounds.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.Status_Chart;
            this.ValidationTotalExpendedFounds.Label = "Total Expended founds";
            this.ValidationTotalExpendedFounds.Name = "ValidationTotalExpendedFounds";
            this.ValidationTotalExpendedFounds.ShowImage = true;
            this.ValidationTotalExpendedFounds.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ValidationTotalExpendedFounds_Click);
            // 
            // menu1
            // 
            this.menu1.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconGreen;
            this.menu1.Items.Add(this.btnValidationProjectId);
            this.menu1.Items.Add(this.btnValidationProjectName);
            this.menu1.Label = "Validation Project";
            this.menu1.Name = "menu1";
            this.menu1.ShowImage = true;
            // 
            // btnValidationProjectId
            // 
            this.btnValidationProjectId.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconGreen;
            this.btnValidationProjectId.Label = "Validation Project Id";
            this.btnValidationProjectId.Name = "btnValidationProjectId";
            this.btnValidationProjectId.ShowImage = true;
            this.btnValidationProjectId.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnValidationProjectId_Click);
            // 
            // btnValidationProjectName
            // 
            this.btnValidationProjectName.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconGreen;
            this.btnValidationProjectName.Label = "Validation Project Name";
            this.btnValidationProjectName.Name = "btnValidationProjectName";
            this.btnValidationProjectName.ShowImage = true;
            this.btnValidationProjectName.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnValidationProjectName_Click);
            // 
            // menu2
            // 
            this.menu2.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconGreen;
            this.menu2.Items.Add(this.btnValidationDocumentId);
            this.menu2.Items.Add(this.btnValidationDocumentName);
            this.menu2.Label = "Validation Document";
            this.menu2.Name = "menu2";
            this.menu2.ShowImage = true;
            // 
            // btnValidationDocumentId
            // 
            this.btnValidationDocumentId.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconGreen;
            this.btnValidationDocumentId.Label = "Validation Document Id";
            this.btnValidationDocumentId.Name = "btnValidationDocumentId";
            this.btnValidationDocumentId.ShowImage = true;
            this.btnValidationDocumentId.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnValidationDocumentId_Click);
            // 
            // btnValidationDocumentName
            // 
            this.btnValidationDocumentName.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconGreen;
            this.btnValidationDocumentName.Label = "Validation Document Name";
            this.btnValidationDocumentName.Name = "btnValidationDocumentName";
            this.btnValidationDocumentName.ShowImage = true;
            this.btnValidationDocumentName.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnValidationDocumentName_Click);
            // 
            // btnValidationDetailsList
            // 
            this.btnValidationDetailsList.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnValidationDetailsList.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.ViconGreen;
            this.btnValidationDetailsList.Label = "Validation Details List";
            this.btnValidationDetailsList.Name = "btnValidationDetailsList";
            this.btnValidationDetailsList.ShowImage = true;
            this.btnValidationDetailsList.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnValidationDetailsList_Click);
            // 
            // btnValidationView
            // 
            this.btnValidationView.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnValidationView.Image = global::Document.Generation.Plugin.VerificationAndValidation.Properties.Resources.role_application_matrix_512;
            this.btnValidationView.Label = "Validation View";
            this.btnValidationView.Name = "btnValidationView";
            this.btnValidationView.ShowImage = true;
            this.btnValidationView.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnValidationView_Click);
            // 
            // VerificationValidationRibbon
            // 
            this.Name = "VerificationValidationRibbon";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.VerificationValidation);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.VerificationValidationRibbon_Load);
            this.VerificationValidation.ResumeLayout(false);
            this.VerificationValidation.PerformLayout();
            this.groupVerification.ResumeLayout(false);
            this.groupVerification.PerformLayout();
            this.groupValidation.ResumeLayout(false);
            this.groupValidation.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
