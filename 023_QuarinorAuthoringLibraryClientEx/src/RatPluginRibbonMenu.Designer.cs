using Cake.Utilities;
using Quarinor.Face.Excel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using Office = Microsoft.Office.Core;
using OfficeTools = Microsoft.Office.Tools.Ribbon;

namespace Quarinor.Authoring.Library.Client.Excel.Plugin
{
    using Excel = Microsoft.Office.Interop.Excel;

    public partial class RatPluginRibbonMenu : OfficeTools.RibbonBase
    {
        private bool isConfigurationValid = false;
        private bool generateConditionalFormatting = true;
        private IContainer components = null;

        private const string QualityDateKey = "QualityDate";
        private const string QualitySummaryKey = "QualitySummary";
        private const string QualityLevelKey = "QualityLevel";
        private const string AuthorKey = "Author";
        private const string CreationDateKey = "CreationDate";
        private const string ModificationDateKey = "ModificationDate";
        private const string NumericQualityLevelKey = "NumericQualityLevel";
        private const string TextKey = "Text";
        private const string IdKey = "Id";
        private const string EqaExtension = "eqa";

        private ExcelLauncher launcher;
        private WorkBookConfiguration configurationEQA;

        public RatPluginRibbonMenu()
            : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RatPluginRibbonMenu));
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.btnAuthoring = this.Factory.CreateRibbonButton();
            this.separator1 = this.Factory.CreateRibbonSeparator();
            this.btnSetup = this.Factory.CreateRibbonButton();
            this.btnChangeMetricTemplate = this.Factory.CreateRibbonButton();
            this.btnTestLicense = this.Factory.CreateRibbonButton();
            this.btnChangeRqsServer = this.Factory.CreateRibbonButton();
            this.separator2 = this.Factory.CreateRibbonSeparator();
            this.btnLog = this.Factory.CreateRibbonButton();
            this.btnAboutUs = this.Factory.CreateRibbonButton();
            this.btnHelp = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "RAT";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.btnAuthoring);
            this.group1.Items.Add(this.separator1);
            this.group1.Items.Add(this.btnSetup);
            this.group1.Items.Add(this.btnChangeMetricTemplate);
            this.group1.Items.Add(this.btnTestLicense);
            this.group1.Items.Add(this.btnChangeRqsServer);
            this.group1.Items.Add(this.separator2);
            this.group1.Items.Add(this.btnLog);
            this.group1.Items.Add(this.btnAboutUs);
            this.group1.Items.Add(this.btnHelp);
            this.group1.Label = "RAT plugin for MS Excel";
            this.group1.Name = "group1";
            // 
            // btnAuthoring
            // 
            this.btnAuthoring.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAuthoring.Image = global::Quarinor.Authoring.Library.Client.Excel.Plugin.Properties.Resources.rat;
            this.btnAuthoring.KeyTip = "AA";
            this.btnAuthoring.Label = "Authoring";
            this.btnAuthoring.Name = "btnAuthoring";
            this.btnAuthoring.ShowImage = true;
            this.btnAuthoring.Click += new OfficeTools.RibbonControlEventHandler(this.btnAuthoring_Click);
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // btnSetup
            // 
            this.btnSetup.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSetup.Image = global::Quarinor.Authoring.Library.Client.Excel.Plugin.Properties.Resources.ConfigurationAllSizes;
            this.btnSetup.KeyTip = "SS";
            this.btnSetup.Label = "Setup";
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.ShowImage = true;
            this.btnSetup.Click += new OfficeTools.RibbonControlEventHandler(this.btnSetup_Click);
            // 
            // btnChangeMetricTemplate
            // 
            this.btnChangeMetricTemplate.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            this.btnChangeMetricTemplate.Enabled = false;
            this.btnChangeMetricTemplate.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeMetricTemplate.Image")));
            this.btnChangeMetricTemplate.KeyTip = "MM";
            this.btnChangeMetricTemplate.Label = "Change \'Metrics set baseline\' ...";
            this.btnChangeMetricTemplate.Name = "btnChangeMetricTemplate";
            this.btnChangeMetricTemplate.ShowImage = true;
            this.btnChangeMetricTemplate.Click += new OfficeTools.RibbonControlEventHandler(this.btnChangeMetricTemplate_Click);
            // 
            // btnTestLicense
            // 
            this.btnTestLicense.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            this.btnTestLicense.Image = ((System.Drawing.Image)(resources.GetObject("btnTestLicense.Image")));
            this.btnTestLicense.KeyTip = "TT";
            this.btnTestLicense.Label = "Test license...";
            this.btnTestLicense.Name = "btnTestLicense";
            this.btnTestLicense.ShowImage = true;
            this.btnTestLicense.Click += new OfficeTools.RibbonControlEventHandler(this.btnTestLicense_Click);
            // 
            // btnChangeRqsServer
            // 
            this.btnChangeRqsServer.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            this.btnChangeRqsServer.Image = global::Quarinor.Authoring.Library.Client.Excel.Plugin.Properties.Resources.Icon_256;
            this.btnChangeRqsServer.KeyTip = "CC";
            this.btnChangeRqsServer.Label = "Change SES Server";
            this.btnChangeRqsServer.Name = "btnChangeRqsServer";
            this.btnChangeRqsServer.ShowImage = true;
            this.btnChangeRqsServer.Click += new OfficeTools.RibbonControlEventHandler(this.btnChangeRqsServer_Click);
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            // 
            // btnLog
            // 
            this.btnLog.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            this.btnLog.Image = global::Quarinor.Authoring.Library.Client.Excel.Plugin.Properties.Resources.logfile;
            this.btnLog.KeyTip = "LL";
            this.btnLog.Label = "Log";
            this.btnLog.Name = "btnLog";
            this.btnLog.ShowImage = true;
            this.btnLog.Click += new OfficeTools.RibbonControlEventHandler(this.btnLog_Click);
            // 
            // btnAboutUs
            // 
            this.btnAboutUs.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAboutUs.Image = global::Quarinor.Authoring.Library.Client.Excel.Plugin.Properties.Resources.ReuseIcon;
            this.btnAboutUs.KeyTip = "ZZ";
            this.btnAboutUs.Label = "About us..";
            this.btnAboutUs.Name = "btnAboutUs";
            this.btnAboutUs.ShowImage = true;
            this.btnAboutUs.Click += new OfficeTools.RibbonControlEventHandler(this.btnAboutUs_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.ControlSize = Office.RibbonControlSize.RibbonControlSizeLarge;
            this.btnHelp.Image = global::Quarinor.Authoring.Library.Client.Excel.Plugin.Properties.Resources.help;
            this.btnHelp.KeyTip = "HH";
            this.btnHelp.Label = "Help";
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ShowImage = true;
            this.btnHelp.Click += new OfficeTools.RibbonControlEventHandler(this.btnHelp_Click);
            // 
            // RatPluginRibbonMenu
            // 
            this.Name = "RatPluginRibbonMenu";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.tab1);
            this.Load += new OfficeTools.RibbonUIEventHandler(this.RatPluginRibbonMenu_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.ResumeLayout(false);
        }

        internal OfficeTools.RibbonTab tab1;
        internal OfficeTools.RibbonGroup group1;
        internal OfficeTools.RibbonSeparator separator1;
        internal OfficeTools.RibbonSeparator separator2;

        // Shows the existing context memnu and inserts a menu item to launch the RAT Authoring option
        private void Application_SheetBeforeRightClick(object Sh, Excel.Range Target, ref bool Cancel)
        {
            ResetCellMenu();

            if (Target.Cells.Count == 1)
            {
                AddAuthoringMenuItem();
            }
        }

        private void Application_WorkbookOpen(Excel.Workbook Wb)
        {
            try
            {
                if (ExistEQAFile())
                {
                    if (ConfigureExistsEqaFile())
                    {
                        isConfigurationValid = true;
                    }
                }
            }
            catch (System.Exception e)
            {
                LogV15.GetInstance().WriteException(e);
            }
        }

        // Various helper methods
        private void ResetCellMenu()
        {
            GetCellContextMenu().Reset();
        }

        private Office.CommandBar GetCellContextMenu()
        {
            return Globals.ThisAddIn.Application.CommandBars["Cell"];
        }

        private List<string> columnsLabels;
        private Dictionary<string, string> configuratedColumns;

        private void SetColumnsLabels()
        {
            if (columnsLabels == null)
            {
                columnsLabels = new List<string>();
            }
            columnsLabels.Clear();
            Excel._Worksheet workSheet = Globals.ThisAddIn.Application.ActiveSheet;
            for (int i = 1; i < workSheet.Columns.Count; i++)
            {
                dynamic LevelValue = workSheet.Cells[1, i]?.Value;
                if (!(string.IsNullOrEmpty(LevelValue) || string.IsNullOrWhiteSpace(LevelValue)))
                {
                    columnsLabels.Add(LevelValue);
                }
            }
        }

        // The click event for our menu item
        
        private Office._CommandBarButtonEvents_ClickEventHandler eventHandler;
        private Office._CommandBarButtonEvents_ClickEventHandler eventHandlerNormalAuthoring;
        private void AuthoringMenuItemClick(Office.CommandBarButton ctrl, ref bool cancelDefault)
        {
            if(ValidateSavedDocument())
            {
                var selection = Globals.ThisAddIn.Application.Selection as Excel.Range;
                string selectedStringElement = selection.Text.ToString();

                CallXAT(selection.Column, selection.Row, selectedStringElement, true);
            }
            else
            {
                MessageBox.Show(Properties.Resources.RAT_DOCUMENTMUSTBESAVEDWARNING, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void NormalAuthoringMenuItemClick(Office.CommandBarButton Ctrl, ref bool cancelDefault)
        {
            btnAuthoring_Click(Ctrl, null);
        }

        private void btnAuthoring_Click(object sender, OfficeTools.RibbonControlEventArgs e)
        {
            if (ValidateSavedDocument())
            {
                if (isConfigurationValid)
                {
                    if (StillValid())
                    {
                        var selection = Globals.ThisAddIn.Application.Selection as Excel.Range;
                        Excel._Worksheet workSheet = Globals.ThisAddIn.Application.ActiveSheet;
                        int rowAdd = 0;
                        if (selection.Row == 1)
                        {
                            rowAdd = 1;
                        }


                        int textColumn = GetColumnNumber(TextKey);
                        string selectedStringElement = string.Empty;
                        if (textColumn != -1)
                        {
                            string tempItem = workSheet.Cells[selection.Row + rowAdd, textColumn]?.Value;

                            selectedStringElement = tempItem ?? string.Empty;

                        }

                        CallXAT(selection.Column, selection.Row, selectedStringElement);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.CONFIGNEEDED_WARNING, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.CONFIGNEEDED_WARNING, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.RAT_DOCUMENTMUSTBESAVEDWARNING, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        
        private bool ValidateSavedDocument()
        {
            if(string.IsNullOrEmpty(Globals.ThisAddIn.Application.ActiveWorkbook.Path))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        private bool StillValid()
        {
            SetColumnsLabels();
            if (configuratedColumns!=null && columnsLabels!=null && configuratedColumns.Count>0 &&columnsLabels.Count>0)
            {
                bool someIsndefined = true;
                if(configuratedColumns.ContainsKey(QualityDateKey) && configuratedColumns.ContainsKey(QualitySummaryKey)
                    && configuratedColumns.ContainsKey(QualityLevelKey) && configuratedColumns.ContainsKey(TextKey)
                    && configuratedColumns.ContainsKey(AuthorKey) && configuratedColumns.ContainsKey(CreationDateKey)
                    && configuratedColumns.ContainsKey(ModificationDateKey) && configuratedColumns.ContainsKey(NumericQualityLevelKey)
                    && configuratedColumns.ContainsKey(IdKey))
                {
                   foreach(string  value in  configuratedColumns.Values)
                    {
                        if(!columnsLabels.Contains(value))
                        {
                            someIsndefined = false;
                        }
                    }
                    if(!someIsndefined)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }

                }
                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
           

        }


        [STAThread]
        public void CallXAT(int columnSelected, int rowSelected, string selectedStringElement, bool authoringOnSpecificCell = false)
        {
            string caption = WindowExtension.GetCurrentExeTitle();
            string excelFileName = Globals.ThisAddIn.Application.ActiveWorkbook.Path;
            string inputFile = Globals.ThisAddIn.Application.ActiveWorkbook.Name;
            string objectName=string.Empty;
            bool newId = false;
            string user = Globals.ThisAddIn.Application.UserName;
            string clientProjectName = excelFileName;

            string fileName = inputFile;
            string systemUder = Globals.ThisAddIn.Application.UserName;
            objectName = (string)Globals.ThisAddIn.Application.ActiveSheet.Name;


            try
            {
                string requirementID = string.Empty;

                requirementID = GetIdIfExists(rowSelected);


                LoadElementsInCacheFromExcelSheet();
                launcher.StartAuthoring(clientProjectName, fileName, objectName, selectedStringElement,caption, requirementID);
                btnChangeMetricTemplate.Enabled = true;
                if (!authoringOnSpecificCell)
                {
                    if (!launcher.IsCancel)
                    {
                        Excel._Worksheet workSheet = Globals.ThisAddIn.Application.ActiveSheet;

                        int currentRow = 0;
                        if (rowSelected == 1)
                        {
                            currentRow = 1;
                        }
                        int idColumn = GetColumnNumber(IdKey);
                        
                        if (idColumn != -1)
                        {
                            if (string.IsNullOrEmpty(SafeCellGetStringValue(rowSelected + currentRow, idColumn)))
                            {
                                newId = true;
                            }
                            else
                            {
                                newId = false;
                            }
                        }
                  



                        int textColumn = GetColumnNumber(TextKey);
                        if (textColumn != -1)
                        {
                            workSheet.Cells[rowSelected + currentRow, textColumn] = launcher.NewRequirementNotRTF;
                            if (newId)
                            {
                                CopyFormatFromLastpupulatedCell(rowSelected + currentRow, textColumn);
                            }
                        }


                        int qualityDateColumn = GetColumnNumber(QualityDateKey);
                        if (qualityDateColumn != -1)
                        {
                            workSheet.Cells[rowSelected + currentRow, qualityDateColumn] = launcher?.qualityDateAttributeValue.ToShortDateString();
                        }

                        int clasificationColumn = GetColumnNumber(QualityLevelKey);
                        if (clasificationColumn != -1)
                        {
                            workSheet.Cells[rowSelected + currentRow, clasificationColumn] = launcher.qualityAttributeValue;
                            if (newId && generateConditionalFormatting
                                    )
                            {
                                SetLevelConditionalFormatInCell(rowSelected + currentRow, clasificationColumn);
                            }
                        }

                       

                        int withParametersDescriptionColumn = GetColumnNumber(QualitySummaryKey);
                        if (withParametersDescriptionColumn != -1)
                        {
                            workSheet.Cells[rowSelected + currentRow, withParametersDescriptionColumn] = launcher.qualityDescriptionAttributeValue;
                            if (newId)
                            {
                                CopyFormatFromLastpupulatedCell(rowSelected + currentRow, withParametersDescriptionColumn);
                            }
                        }
                        int qualityDateModificationColumn = GetColumnNumber(ModificationDateKey);
                        if (qualityDateModificationColumn != -1)
                        {
                            workSheet.Cells[rowSelected + currentRow, qualityDateModificationColumn] = DateTime.Now.ToShortDateString();
                        }

                        int numericMetricColumn = GetColumnNumber(NumericQualityLevelKey);
                        if (numericMetricColumn != -1)
                        {
                            workSheet.Cells[rowSelected + currentRow, numericMetricColumn] = launcher.qualityAbsoluteValueAttributeValue;
                            if (newId)
                            {
                               CopyFormatFromLastpupulatedCell(rowSelected + currentRow, numericMetricColumn);
                            }
                        }
                      
                        if (newId)
                        {
                            int codeColumn = GetColumnNumber(IdKey);
                            if (codeColumn != -1)
                            {
                                workSheet.Cells[rowSelected + currentRow, codeColumn] = launcher.RequirementID;
                                CopyFormatFromLastpupulatedCell(rowSelected + currentRow, codeColumn);
                            }
                            int qualityCreationDate = GetColumnNumber(CreationDateKey);
                            if (qualityCreationDate != -1)
                            {
                                workSheet.Cells[rowSelected + currentRow, qualityCreationDate] = DateTime.Now.ToShortDateString();
                            }


                            int authorColumn = GetColumnNumber(AuthorKey);
                            if (authorColumn != -1)
                            {

                                workSheet.Cells[rowSelected + currentRow, authorColumn] = (Globals.ThisAddIn.Application?.UserName);
                                CopyFormatFromLastpupulatedCell(rowSelected + currentRow, authorColumn);
                            }
                        }
                    }
                }
                else
                {
                    if (!launcher.IsCancel)
                    {
                        Excel._Worksheet workSheet = Globals.ThisAddIn.Application.ActiveSheet;

                        workSheet.Cells[rowSelected, columnSelected] = launcher.NewRequirementNotRTF;

                        dynamic SelectCell = workSheet.Cells[rowSelected, columnSelected];
                        SelectCell.Select();
                    }
                }
            }
            catch(System.Exception e)
            {
                LogV15.GetInstance().WriteException(e);
            }
            

            
        }

        private string GetIdIfExists(int rowSelected)
        {
            string idtext = string.Empty;
            try
            {
                int currentRow = 0;
                if (rowSelected == 1)
                {
                    currentRow = 1;
                }
                Excel._Worksheet workSheet = Globals.ThisAddIn.Application.ActiveSheet;
                int idColumnNumber = GetColumnNumber(IdKey);
                if (idColumnNumber != -1)
                {
                    if (workSheet.Cells[rowSelected + currentRow, idColumnNumber] is Excel.Range cell1)
                    {

                        idtext = (string)cell1.Text;
                    }
                }

            }
            catch
            {
                idtext = string.Empty;
            }
            return idtext;
        }

        private int GetColumnNumber(string key)
        {
            Excel._Worksheet workSheet = Globals.ThisAddIn.Application.ActiveSheet;

            int numberColumn = -1;
            string columnName = string.Empty;
            if (configuratedColumns != null)
            {
                configuratedColumns.TryGetValue(key, out columnName);
                if (!string.IsNullOrEmpty(columnName))
                {
                    for (int i = 1; i < workSheet.Columns.Count; i++)
                    {
                        if (string.Compare(workSheet.Cells[1, i]?.Value, columnName, true) == 0)
                        {
                            numberColumn = i;
                            break;
                        }

                    }
                }

            }
            return numberColumn;
        }

        private void CopyFormatFromLastpupulatedCell(int currentRow, int currentColumn)
        {
            try
            {
                if (currentRow != 0 && currentRow != 1)
                {
                    Excel._Worksheet workSheet = Globals.ThisAddIn.Application.ActiveSheet;
                    {
                        for (var j = currentRow - 1; j > 1; j--)
                        {
                            var cell = workSheet.Cells[j, currentColumn] ;
                            var cell2 = workSheet.Cells[currentRow, currentColumn];
                            cell2.Style = cell.Style;
                        }
                    }

                }
            }
            catch (System.Exception e)
            {
                LogV15.GetInstance().WriteException(e);
            }
        }

        private string SafeCellGetStringValue(int row, int column)
        {
            Excel._Worksheet workSheet = Globals.ThisAddIn.Application.ActiveSheet;
            string value = string.Empty;
            try
            {
                if (workSheet != null)
                {
                    if (workSheet.Cells[row, column] is Excel.Range cell)
                    {
                        value = (string)cell.Text;
                    }
                }

            }
            catch (System.Exception e)
            {
                LogV15.GetInstance().WriteException(e);
            }
            return value;
        }

        private void SetLevelConditionalFormatInCell(int currentRow, int currentColumn)
        {
            try
            {
                if (currentRow != 0 && currentRow != 1)
                {
                    Excel._Worksheet workSheet = Globals.ThisAddIn.Application.ActiveSheet;
                    Excel.Range cell = workSheet.Cells[currentRow, currentColumn] as Excel.Range;
                    
                    Excel.FormatCondition formatConditionBase = (Excel.FormatCondition)cell.FormatConditions.Add(Type: Excel.XlFormatConditionType.xlCellValue, Operator: Excel.XlFormatConditionOperator.xlEqual, Formula1: launcher.metricValueNameHigh);
                    formatConditionBase.Font.Color = System.Drawing.ColorTranslator.ToOle (System.Drawing.Color.FromArgb(0, 97, 0));
                    formatConditionBase.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(198, 239, 206 ));

                    Excel.FormatCondition formatConditionAverage = (Excel.FormatCondition)cell.FormatConditions.Add(Type: Excel.XlFormatConditionType.xlCellValue, Operator: Excel.XlFormatConditionOperator.xlEqual, Formula1: launcher.metricValueNameMedium);
                    formatConditionAverage.Font.Color = System.Drawing.ColorTranslator.ToOle (System.Drawing.Color.FromArgb(156, 0, 6));
                    formatConditionAverage.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 255, 153));

                    Excel.FormatCondition formatConditionMin = (Excel.FormatCondition)cell.FormatConditions.Add(Type: Excel.XlFormatConditionType.xlCellValue, Operator: Excel.XlFormatConditionOperator.xlEqual, Formula1: launcher.metricValueNameLow);
                    formatConditionMin.Font.Color = System.Drawing.ColorTranslator.ToOle (System.Drawing.Color.FromArgb(156, 0, 6));
                    formatConditionMin.Interior.Color =System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 199, 206 ));

                }
            }
            catch (System.Exception e)
            {
                LogV15.GetInstance().WriteException(e);
            }
        }
        

        
        private void LoadElementsInCacheFromExcelSheet()
        {
            if (launcher?.FirstCall ?? false)
            {
                Excel._Worksheet workSheet = Globals.ThisAddIn.Application.ActiveSheet;
                try
                {
                    if (workSheet != null && StillValid())
                    {
                        Dictionary<string, Tuple<string, string>> itemsToBlock = new Dictionary<string, Tuple<string, string>>();
                        string excelFileName = Globals.ThisAddIn.Application.ActiveWorkbook.Path;
                        string inputFile = Globals.ThisAddIn.Application.ActiveWorkbook.Name;
                        string caption = Globals.ThisAddIn.Application.UserName;
                        string clientProjectName = excelFileName;

                        string fileName = Path.Combine(clientProjectName, inputFile);
                        string systemUder = Globals.ThisAddIn.Application.UserName;
                        string objectName = (string)Globals.ThisAddIn.Application.ActiveSheet.Name;
                        string idText = string.Empty;
                        string requirementWithParametersText = string.Empty;
                        string linkPath = string.Empty;
                        string rowlabel = string.Empty;
                        int column;
                        for (int i = 2; i < workSheet.Rows.Count - 1; i++)
                        {
                            column = GetColumnNumber(IdKey);
                            if (column != -1)
                            {
                                if (workSheet.Cells[i, column] is Excel.Range cell)
                                {
                                    try
                                    {
                                        idText = (string)cell.Text;
                                    }
                                    catch (System.Exception e)
                                    {
                                        LogV15.GetInstance().WriteException(e);
                                    }

                                    if (string.IsNullOrWhiteSpace(idText))
                                    {
                                        break;
                                    }
                                }
                            }


                            column = GetColumnNumber(TextKey);
                            if (column != -1)

                            {
                                if (workSheet.Cells[i, column] is Excel.Range cell)
                                {
                                    try
                                    {
                                        requirementWithParametersText = (string)cell.Text;
                                    }
                                    catch (System.Exception e)
                                    {
                                        LogV15.GetInstance().WriteException(e);
                                    }
                                }
                            }


                            linkPath = string.Format(@"file:///{0};{1};{2}", Path.Combine(excelFileName, inputFile), objectName, idText);
                            if (!string.IsNullOrWhiteSpace(linkPath) && !itemsToBlock.ContainsKey(linkPath))
                            {

                                itemsToBlock.Add(linkPath, new Tuple<string, string>(idText, requirementWithParametersText));
                            }

                        }



                        if (itemsToBlock?.Count > 0)
                        {
                            launcher.BlockRequirementsCandidate = itemsToBlock;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogV15.GetInstance().WriteException(e);
                }
            }
        }

        private void btnSetup_Click(object sender, OfficeTools.RibbonControlEventArgs e)
        {
            if (isConfigurationValid == false)
            {
                if (ExistEQAFile())
                {
                    if (MessageBoxResult.Yes == MessageBox.Show(Properties.Resources.EQA_EXIST, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Exclamation))
                    {
                        if (ConfigureExistsEqaFile())
                        {
                            isConfigurationValid = true;
                            MessageBox.Show(Properties.Resources.CONFIGURATIONSUCCESUFULL, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }

                    }
                    else
                    {
                        SetColumnsLabels();
                        var qualityConfigurationColumns = new QualityConfigurationColumns();
                        if (configuratedColumns != null && configuratedColumns?.Count > 0)
                        {
                            qualityConfigurationColumns.Init(columnsLabels, configuratedColumns, generateConditionalFormatting);
                        }
                        else
                        {
                            qualityConfigurationColumns.Init(columnsLabels);
                        }
                        var dialogResult = qualityConfigurationColumns.ShowDialog();
                        if (dialogResult == true)
                        {
                            isConfigurationValid = true;
                            configuratedColumns = qualityConfigurationColumns.columnsDefined;
                            if(qualityConfigurationColumns.GenerateConditionalFormat.HasValue)
                            {
                                generateConditionalFormatting = qualityConfigurationColumns.GenerateConditionalFormat.Value;
                            }
                            MessageBox.Show(Properties.Resources.CONFIGURATIONSUCCESUFULL, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);

                        }
                        else
                        {
                            isConfigurationValid = false;
                        }
                    }
                }
                else
                {
                    SetColumnsLabels();
                    var qualityConfigurationColumns = new QualityConfigurationColumns();
                    if (configuratedColumns != null && configuratedColumns?.Count > 0)
                    {
                        qualityConfigurationColumns.Init(columnsLabels, configuratedColumns, generateConditionalFormatting);
                    }
                    else
                    {
                        qualityConfigurationColumns.Init(columnsLabels);
                    }
                    var dialogResult = qualityConfigurationColumns.ShowDialog();
                    if (dialogResult == true)
                    {
                        isConfigurationValid = true;
                        configuratedColumns = qualityConfigurationColumns.columnsDefined;
                        if (qualityConfigurationColumns.GenerateConditionalFormat.HasValue)
                        {
                            generateConditionalFormatting = qualityConfigurationColumns.GenerateConditionalFormat.Value;
                        }
                        MessageBox.Show(Properties.Resources.CONFIGURATIONSUCCESUFULL, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    }
                    else
                    {
                        isConfigurationValid = false;
                    }
                }
            }
            else
            {
                if (configuratedColumns != null && configuratedColumns?.Count > 0)
                {

                    SetColumnsLabels();
                    var qualityConfigurationColumns = new QualityConfigurationColumns();
                    qualityConfigurationColumns.Init(columnsLabels, configuratedColumns, generateConditionalFormatting);

                    var dialogResult = qualityConfigurationColumns.ShowDialog();
                    if (dialogResult == true)
                    {
                        isConfigurationValid = true;
                        configuratedColumns = qualityConfigurationColumns.columnsDefined;
                        if (qualityConfigurationColumns.GenerateConditionalFormat.HasValue)
                        {
                            generateConditionalFormatting = qualityConfigurationColumns.GenerateConditionalFormat.Value;
                        }
                        MessageBox.Show(Properties.Resources.CONFIGURATIONSUCCESUFULL, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);


                    }
                }
            }
        }

        private bool ExistEQAFile()
        {

            if (Globals.ThisAddIn.Application.ActiveWorkbook != null)
            {
                string strExcelFileName = Globals.ThisAddIn.Application.ActiveWorkbook?.Path;
                string strFileLogicName = Globals.ThisAddIn.Application.ActiveWorkbook?.Name;
                string input = strExcelFileName + @"\" + strFileLogicName;


                return File.Exists(Path.ChangeExtension(input, EqaExtension));
            }
            else
            {
                return false;
            }
        }

        private bool ConfigureExistsEqaFile()
        {

            bool someErrors = false;
            if (ExistEQAFile())
            {
                string strExcelFileName = Globals.ThisAddIn.Application.ActiveWorkbook.Path;
                string strFileLogicName = Globals.ThisAddIn.Application.ActiveWorkbook.Name;
                string input = strExcelFileName + @"\" + strFileLogicName;
                string strFilePathName = Path.ChangeExtension(input, EqaExtension);

                bool configLoaded = false;

                configurationEQA = new WorkBookConfiguration();
                configLoaded = configurationEQA.LoadConfigurationFromFile(strFilePathName);
                if (configLoaded && !string.IsNullOrEmpty(configurationEQA.QualityDateColumn)
                                 && !string.IsNullOrEmpty(configurationEQA.QualitySummaryColumn)
                                 && !string.IsNullOrEmpty(configurationEQA.QualityLevelColumn)
                                 && !string.IsNullOrEmpty(configurationEQA.DescriptionColumn)
                                )
                {

                    try
                    {
                        configuratedColumns = new Dictionary<string, string>();
                        configuratedColumns.Add(QualityDateKey, configurationEQA.QualityDateColumn);
                        configuratedColumns.Add(QualitySummaryKey, configurationEQA.QualitySummaryColumn);
                        configuratedColumns.Add(QualityLevelKey, configurationEQA.QualityLevelColumn);
                        configuratedColumns.Add(TextKey, configurationEQA.DescriptionColumn);
                        configuratedColumns.Add(AuthorKey, configurationEQA.AuthorColumn);
                        configuratedColumns.Add(CreationDateKey, configurationEQA.CreationDateColumn);
                        configuratedColumns.Add(ModificationDateKey, configurationEQA.ModificationColumn);
                        configuratedColumns.Add(NumericQualityLevelKey, configurationEQA.NumericQualityColumn);
                        configuratedColumns.Add(IdKey, configurationEQA.CodeColumn);
                        someErrors = true;

                    }
                    catch (System.Exception ex)
                    {
                        LogV15.GetInstance().WriteException(ex);
                    }
                }
                else
                {
                    someErrors = false;
                    MessageBox.Show(Properties.Resources.EQA_LOADING_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            return someErrors;
        }

        private void btnChangeMetricTemplate_Click(object sender, OfficeTools.RibbonControlEventArgs e)
        {
            var selection = Globals.ThisAddIn.Application.ActiveSheet;
            string template = selection.Name;


            launcher.ChangeMetricsSetBaseline(template);
        }

        private void btnTestLicense_Click(object sender, OfficeTools.RibbonControlEventArgs e)
        {
            launcher.TestLicense();
        }
        private void btnChangeRqsServer_Click(object sender, OfficeTools.RibbonControlEventArgs e)
        {
            launcher.ChangeSesServerParameters();
        }

        private void btnLog_Click(object sender, OfficeTools.RibbonControlEventArgs e)
        {
            launcher.ShowLog();
        }

        private void btnAboutUs_Click(object sender, OfficeTools.RibbonControlEventArgs e)
        {
            launcher.ShowAbout();
        }
        private void btnHelp_Click(object sender, OfficeTools.RibbonControlEventArgs e)
        {
            launcher.ShowHelp();
        }
    }
}
