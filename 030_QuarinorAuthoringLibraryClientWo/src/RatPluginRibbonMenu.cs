/*
 * Adds a "RAT" ribbon tab to Word and runs the authoring flow from either the ribbon button or a
 * right-click menu button. Authoring first checks that the active document has a folder path. It
 * then turns the current selection into RTF by copying it through the clipboard into an off-screen
 * RichTextBox, and hands that text with the document's folder and name to a single ExcelLauncher.
 * If the launcher is not cancelled and returns text, that RTF is pasted back over the selection
 * through the clipboard. The other buttons forward directly to the same launcher.
 */
using Cake.Utilities;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using System.IO;
using Quarinor.Authoring.Library.Client.Excel;
using Quarinor.Authoring.Library.Client.Word.Plugin.Properties;

namespace Quarinor.Authoring.Library.Client.Word.Plugin
{
    /// <summary>
    /// Ribbon menu for word plugin
    /// </summary>
    public partial class RatPluginRibbonMenu : RibbonBase
    {
        #region Constant and attributes
        /// <summary>
        /// A selection holding only a paragraph mark is treated as no selection.
        /// </summary>
        private const string EnterKey = "\r";
        /// <summary>
        /// A selection holding only a line break is also treated as no selection.
        /// </summary>
        private const string CarReturnKey = "\n"; // shift + enter 
        /// <summary>
        /// One launcher serves every button, so IsCancel and NewRequirement are read back from it
        /// right after StartAuthoring in CallXAT.
        /// </summary>
        private ExcelLauncher launcher = new ExcelLauncher();    //General launcher is the entry point of the plugin     

        /// <summary>
        /// Delegate attached to the Click event of the context menu button in
        /// AddAuthoringContextualOption.
        /// </summary>
        private _CommandBarButtonEvents_ClickEventHandler eventHandler;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public RatPluginRibbonMenu()
            : base(Globals.Factory.GetRibbonFactory())
        {
            // Builds the tab and buttons; btnChangeMetricTemplate starts disabled and is enabled
            // by AuthorText.
            InitializeComponent();           
        }

        /// <summary>
        /// method for menu EVENT
        /// </summary>
        private void Application_WindowBeforeRightClick(Microsoft.Office.Interop.Word.Selection Target,
                                                                  ref bool Cancel)
        {
            // Resetting first restores the menu's default controls, so the authoring button added
            // next does not pile up on repeated right-clicks.
            ResetCellMenu();
            AddAuthoringContextualOption();
        }

        /// <summary>
        /// method to reset cell menu
        /// </summary>
        private void ResetCellMenu()
        {
           GetCellContextMenu().Reset();
           
        }

        /// <summary>
        /// add the authoring button in the context menu
        /// </summary>
        private void AddAuthoringContextualOption()
        {           
            // Before = 1 puts the button at the top of the menu, and Temporary = true keeps it out
            // of the saved command bar layout.
            CommandBarButton cmdBarbutton = (Microsoft.Office.Core.CommandBarButton)GetCellContextMenu().Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, 1, true);          
            // Office command bars need the image as an IPictureDisp, not a System.Drawing image.
            cmdBarbutton.Picture = AxHostConverter.ImageToPictureDisp(Resources.logo_RAT);
            cmdBarbutton.Style = Microsoft.Office.Core.MsoButtonStyle.msoButtonIconAndCaption;
            cmdBarbutton.Caption = Resources.CONTEXT_MENU_AUTHORING;
            cmdBarbutton.Click += eventHandler;
            cmdBarbutton.Tag = "Authoring_Tag";
            // Draws a separator line above the button.
            cmdBarbutton.BeginGroup = true;
        }

        private CommandBar GetCellContextMenu()
        {
            // The built-in command bar named "Text" is the one that both the reset and the add act
            // on.
            return Globals.ThisAddIn.Application.CommandBars["Text"];
        }

        /// <summary>
        /// button authoring event
        /// </summary>
        private void btnAuthoring_Click(object sender, RibbonControlEventArgs e)
        {
            AuthorText();
        }

        /// <summary>
        /// button authoring event
        /// </summary>
        private void authoringClick(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            // The context menu path and the ribbon path both end in AuthorText.
            AuthorText();
        }

        /// <summary>
        /// authoring localeStringElement
        /// </summary>
        private void AuthorText()
        {
            string selectedStringElement = string.Empty;
            // A document that has never been saved has an empty Path, and CallXAT builds file
            // locations from it, so it is stopped here with a warning.
            if (ValidateSavedDocument())
            {
                Microsoft.Office.Interop.Word.Selection selection = Globals.ThisAddIn.Application.Selection;
                // For example, a selection that is only "\r" skips the copy and sends an empty
                // string.
                if (selection != null && !String.IsNullOrEmpty(selection.Text) && selection.Text != CarReturnKey && selection.Text != EnterKey)
                {
                    try
                    {
                        // Copying and then pasting into an unshown RichTextBox gives the selection
                        // with its formatting as RTF; this replaces whatever was on the clipboard.
                        selection.Copy();
                        RichTextBox r = new RichTextBox();
                        r.Paste();
                        selectedStringElement = r.Rtf; //Gets or sets the document in the System.Windows.Forms.RichTextBox control, including the formatting information, in Rich Text Format (RTF). 
                    }
                    catch (Exception ex)
                    {
                        // If the copy fails, the error is logged and the text stays empty, so
                        // authoring still starts.
                        LogV15.GetInstance().WriteException(ex);
                    }

                }
                else
                {
                    selectedStringElement = String.Empty;
                }

                // Runs even when nothing usable was selected, with an empty string.
                CallXAT(selectedStringElement);


                // Changing the metrics baseline is only offered after at least one authoring run
                // in this session.
                btnChangeMetricTemplate.Enabled = true;

            }
            else
            {
                MessageBox.Show(Resources.RAT_DOCUMENTMUSTBESAVEDWARNING, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        ///  test if current document is erverly saved
        /// </summary>
        /// <returns></returns>
        private bool ValidateSavedDocument()
        {
            if (String.IsNullOrEmpty(Globals.ThisAddIn.Application.ActiveDocument.Path))
            {
                return false;                
            }   
            else
            {                
               return true;
            }
        }

        /// <summary>
        /// Call the authoring feature
        /// </summary>
        public void CallXAT(string selectedStringElement)
        {
            var currentExeTitle = WindowExtension.GetCurrentExeTitle();

            // For example, Path "C:\Docs" and Name "Spec.docx" give "C:\Docs\Spec.docx", and
            // GetDirectoryName then returns "C:\Docs".
            string fileFullName = Path.Combine(Globals.ThisAddIn.Application.ActiveWindow.Document.Path, Globals.ThisAddIn.Application.ActiveWindow.Document.Name);
            string documentNameAndExt = Globals.ThisAddIn.Application.ActiveWindow.Document.Name;
            string directoryName = Path.GetDirectoryName(fileFullName);

            // The authoring name and the name with extension are both the full document name, such
            // as "Spec.docx".
            string authoringFileName = documentNameAndExt;

            string fileNameWithExtension = documentNameAndExt;

            // Taken before StartAuthoring; the result is pasted into this selection.
            Microsoft.Office.Interop.Word.Selection selection = Globals.ThisAddIn.Application.Selection;




            launcher.StartAuthoring(directoryName, authoringFileName, fileNameWithExtension, selectedStringElement, currentExeTitle, "");

            // If the launcher is cancelled or returns empty text, the document is left unchanged.
            if (!launcher.IsCancel)
            {
                string newElement = launcher.NewRequirement;
                if (!String.IsNullOrEmpty(newElement))
                {
                    //Paste the text in the word.
                    try
                    {
                        // The clipboard is cleared, filled with the RTF, pasted into Word and
                        // cleared again, so the user's earlier clipboard content is lost.
                        System.Windows.Forms.Clipboard.Clear();

                        System.Windows.Forms.Clipboard.SetText(newElement, TextDataFormat.Rtf);
                        System.Windows.Forms.IDataObject objData = System.Windows.Forms.Clipboard.GetDataObject();
                        // Pastes only if a data object can be read back from the clipboard.
                        if (objData != null)
                        {
                            selection.Paste();
                        }
                        System.Windows.Forms.Clipboard.Clear();
                    }
                    catch (Exception ex)
                    {
                        // Paste failures are only logged; the user sees no message.
                        LogV15.GetInstance().WriteException(ex);
                    }
                }
            }

        }

        #region Settings button
        /// <summary>
        /// Change metric template event
        /// </summary>
        private void btnChangeMetricTemplate_Click(object sender, RibbonControlEventArgs e)
        {
            string documentName = Globals.ThisAddIn.Application.ActiveWindow.Document.Name;
            // Only the document name is passed, without its folder.
            launcher.ChangeMetricsSetBaseline(documentName);
        }   

        /// <summary>
        /// Test license event
        /// </summary>
        private void btnTestLicense_Click(object sender, RibbonControlEventArgs e)
        {
            launcher.TestLicense();
        }

        /// <summary>
        ///  Reqs server event
        /// </summary>
        private void btnRqsServer_Click(object sender, RibbonControlEventArgs e)
        {
            launcher.ChangeSesServerParameters();
        }

        /// <summary>
        /// log event
        /// </summary>
        private void btnLog_Click(object sender, RibbonControlEventArgs e)
        {
            launcher.ShowLog();
        }

        /// <summary>
        ///  About us event 
        /// </summary>
        private void btnAboutUs_Click(object sender, RibbonControlEventArgs e)
        {
            launcher.ShowAbout();
        }

        /// <summary>
        /// Help event
        /// </summary>
        private void btnHelp_Click(object sender, RibbonControlEventArgs e)
        {
            launcher.ShowHelp();
        }

        /// <summary>
        /// Close asked
        /// </summary>
        private void RatPluginRibbonMenu_Close(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Change license edition event
        /// </summary>
        private void btnChangeLicenseEdition_Click(object sender, RibbonControlEventArgs e)
        {

        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RatPluginRibbonMenu));
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.btnAuthoring = this.Factory.CreateRibbonButton();
            this.separator2 = this.Factory.CreateRibbonSeparator();
            this.btnChangeMetricTemplate = this.Factory.CreateRibbonButton();          
            this.btnTestLicense = this.Factory.CreateRibbonButton();
            this.btnRqsServer = this.Factory.CreateRibbonButton();
            this.separator1 = this.Factory.CreateRibbonSeparator();           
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
            this.group1.Items.Add(this.separator2);           
            this.group1.Items.Add(this.btnChangeMetricTemplate);           
            this.group1.Items.Add(this.btnTestLicense);                       
            this.group1.Items.Add(this.btnRqsServer);           
            this.group1.Items.Add(this.separator1);           
            this.group1.Items.Add(this.btnLog);            
            this.group1.Items.Add(this.btnAboutUs);
            this.group1.Items.Add(this.btnHelp);
            this.group1.Label = "RAT plugin for MS Word";
            this.group1.Name = "group1";
            // 
            // btnAuthoring
            // 
            this.btnAuthoring.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAuthoring.Image = global::Quarinor.Authoring.Library.Client.Word.Plugin.Properties.Resources.logo_RAT;
            this.btnAuthoring.Label = "Authoring";
            this.btnAuthoring.Name = "btnAuthoring";
            this.btnAuthoring.ShowImage = true;
            this.btnAuthoring.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAuthoring_Click);
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            // 
            // btnChangeMetricTemplate
            // 
            this.btnChangeMetricTemplate.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnChangeMetricTemplate.Enabled = false;           
            this.btnChangeMetricTemplate.Image = global::Quarinor.Authoring.Library.Client.Word.Plugin.Properties.Resources.metric_set;
            this.btnChangeMetricTemplate.Label = "Change 'Metrics set baseline' ...";
            this.btnChangeMetricTemplate.Name = "btnChangeMetricTemplate";
            this.btnChangeMetricTemplate.ShowImage = true;
            this.btnChangeMetricTemplate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnChangeMetricTemplate_Click);
            // 
            // btnTestLicense
            // 
            this.btnTestLicense.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;            
            this.btnTestLicense.Image = global::Quarinor.Authoring.Library.Client.Word.Plugin.Properties.Resources.g;
            this.btnTestLicense.Label = "Test license...";
            this.btnTestLicense.Name = "btnTestLicense";
            this.btnTestLicense.ShowImage = true;
            this.btnTestLicense.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnTestLicense_Click);
            // 
            // btnRqsServer
            // 
            this.btnRqsServer.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;           
            this.btnRqsServer.Image = global::Quarinor.Authoring.Library.Client.Word.Plugin.Properties.Resources.Icon_256;
            this.btnRqsServer.Label = "Change SES Server";
            this.btnRqsServer.Name = "btnRqsServer";
            this.btnRqsServer.ShowImage = true;
            this.btnRqsServer.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnRqsServer_Click);
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // btnLog
            // 
            this.btnLog.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnLog.Image = global::Quarinor.Authoring.Library.Client.Word.Plugin.Properties.Resources.logfile;
            this.btnLog.Label = "Log";
            this.btnLog.Name = "btnLog";
            this.btnLog.ShowImage = true;
            this.btnLog.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnLog_Click);
            // 
            // btnAboutUs
            // 
            this.btnAboutUs.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAboutUs.Image = global::Quarinor.Authoring.Library.Client.Word.Plugin.Properties.Resources.ReuseIcon;
            this.btnAboutUs.Label = "About us..";
            this.btnAboutUs.Name = "btnAboutUs";
            this.btnAboutUs.ShowImage = true;
            this.btnAboutUs.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAboutUs_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.Label = "Help";
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ShowImage = true;
            this.btnHelp.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnHelp_Click);
            // 
            // RatPluginRibbonMenu
            // 
            this.Name = "RatPluginRibbonMenu";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Close += new System.EventHandler(this.RatPluginRibbonMenu_Close);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.RatPluginRibbonMenu_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

       

        /// <summary>
        /// Designer-created ribbon parts; the tab holds this one group.
        /// </summary>
        internal RibbonTab tab1;
        internal RibbonGroup group1;
        /// <summary>
        /// The separators split the group into authoring, settings, and log/about/help sections.
        /// </summary>
        internal RibbonSeparator separator1;
        internal RibbonSeparator separator2;
    }
}
