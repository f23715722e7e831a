/*
 * Takes a file path, chosen through an open-file dialog or typed, runs the inherited indexer over
 * it and shows the outcome in an embedded results control. Init must be called first: it runs the
 * base initialization and, on success, stores the pattern groups and configures the results
 * control. Clicking the index button validates the child controls. Index then clears earlier
 * results, loads the pattern tree from all indexable patterns or from the given groups, indexes
 * the path and hands the artifact, HTML output and syntax analyses to the results control. Errors
 * are logged and reported in message boxes rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Indexer;
using Cake.DomainReuser.BLL;
using Cake.Indexer.PatternsTree;
using Cake.Utilities;
using System.Windows.Forms;
using Cake.Engine;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// This control lets the user select a file
    /// and index it with the configured pattern groups.
    /// The results are displayed in a table
    /// below.
    /// </summary>
    public class IndexFile : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// The list of the patterns which will be
        /// displayed for indexing.
        /// This property will return
        /// or
        /// shet the patterns.
        /// </summary>
        public List<Pattern_Group> PatternGroupsForIndexing
        {
            // Same field that Init writes; a value set here is read at the next Index run, where
            // null means all indexable patterns and an empty list stops the run with a warning.
            get { return patternGroupsForIndexing; }
            set { patternGroupsForIndexing = value; }
        }


        /// <summary>
        /// The list of the patterns which will be
        /// displayed for indexing.
        /// </summary>
        private List<Pattern_Group> patternGroupsForIndexing;

        /// <summary>
        /// Container disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox paragraphGroupBox;
        private System.Windows.Forms.TextBox filePathTextBox;
        private System.Windows.Forms.Button indexButton;
        private System.Windows.Forms.Button browseFileButton;
        /// <summary>
        /// Its display options are set once in Init; each Index run clears it and then fills it
        /// with that run's artifact.
        /// </summary>
        private ArtifactIndexingResults indexFileArtifactIndexingResults;
        private System.Windows.Forms.OpenFileDialog openFileDialog;


        public IndexFile()
        {
            InitializeComponent();
            // Error messages are loaded for every control and then cleared, so the control opens
            // with no error shown.
            this.LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            this.ClearErrorMessagesForControlCollection(this.Controls);
        }

        /// <summary>
        /// This method must be called to init the 
        /// user control.
        /// </summary>
        /// <param name="dataStore"></param>
        /// <param name="patternGroupsForIndexing">
        /// The pattern groups for which the file will be indexed.
        /// If the value is null then all the patterns will be used
        /// for indexing.
        /// </param>
        public bool Init(DataStore dataStore, List<Pattern_Group> patternGroupsForIndexing, bool syntaxResults, bool relationshipsResults, bool metapropertiesResults,
                bool statisticsResults, bool artifactInfoResults, bool indexLogResults, bool isUserControlFormalizations)
        {
            // When the base initialization fails, the stored pattern groups stay unchanged, the
            // results control is not initialized, and false is returned.
            bool r = base.Init(dataStore);
            if (r)
            {
                this.patternGroupsForIndexing = patternGroupsForIndexing;

                indexFileArtifactIndexingResults.Init(dataStore, false, syntaxResults, relationshipsResults, metapropertiesResults,
                    statisticsResults, artifactInfoResults, indexLogResults, isUserControlFormalizations);
            }
            return r;
        }



        private void browseFileButton_Click(object sender, EventArgs e)
        {
            this.SelectFile();
        }


        private void indexButton_Click(object sender, EventArgs e)
        {
            this.IndexingFile();
        }




        private void SelectFile()
        {
            // Cancelling leaves the text box as it was; on OK the chosen path is copied in and
            // focus moves to the index button so the next key press can start indexing.
            DialogResult r = this.openFileDialog.ShowDialog(this);

            if (r == DialogResult.OK)
            {
                if (!filePathTextBox.Text.Equals(this.openFileDialog.FileName))
                {
                    filePathTextBox.Text = this.openFileDialog.FileName;
                }
                indexButton.Focus();
            }
        }


        /// <summary>
        /// Index the file.
        /// </summary>
        private void IndexingFile()
        {

            // Index handles exceptions raised inside its own try block, so these handlers see only
            // those raised outside it, such as from ValidateChildren or from clearing the results
            // tabs.
            try
            {
                // AutoValidate is disabled in InitializeComponent, so child validation happens
                // here on the index click, and a failed validation skips indexing without a
                // message.
                if (this.ValidateChildren())
                {
                    bool r = false;
                    r = this.Index(this.filePathTextBox.Text);
                    // Index returns true for an empty path and for a cancelled run, which have
                    // already shown their own warning, so this message appears only when no
                    // authoring info came back or an exception was caught inside Index.
                    if (!r)
                    {
                        MessageBox.Show(this,
                            Cake.DomainReuser.Properties.Resources.IndexKO,
                            Program.AssemblyTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }
            }
            catch (NotValidPatternWeightConfigurationException wex)
            {
                MessageBox.Show(this.FindForm(), wex.GetWeightMessage(),
                Program.AssemblyTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.IndexError,
                    Program.AssemblyTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Indexes the file at the given path.
        /// </summary>
        /// <param name="text"></param>
        /// <returns>
        /// true if indexing file wen OK
        /// false otherwise.
        /// </returns>
        private bool Index(string text)
        {
            bool functionReturnValue = false;

            bool isUserCanceled = false;
            // Previous results are cleared before the path is checked, so even an empty path
            // leaves the results empty.
            this.indexFileArtifactIndexingResults.CleanTabs();

            if (!String.IsNullOrWhiteSpace(text))
            {
                // The log type is forced to propertyValue for the run and restored in finally, so
                // the change does not outlast the call even when indexing throws.
                Log_TypeV6 oldLogType = this.indexerConfiguration.Log_Type;

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.INDEX_FILE_IN_PROCESS);

                    // The artifact is created before the pattern tree is chosen, so it is created
                    // even when the run is cancelled for an empty group list.
                    Artifact artifact = ArtifactsRepository.CreateIndexArtifact(this.engine, false, text);


                    this.indexerConfiguration.Log_Type = Log_TypeV6.propertyValue;
                    List<AuthoringInfo> authoringInfos;

                    string htmlIndexationResult = null;

                    // Null and empty differ: null loads every indexable pattern, while an empty
                    // list counts as no selection, so the user is warned and nothing is indexed.
                    if (this.patternGroupsForIndexing == null)
                    {
                        bool r = this.indexer.RefreshPatternsTreeWithAllIndexablePatterns();

                    }
                    else if (this.patternGroupsForIndexing.Count == 0)
                    {
                        DialogResult rs = MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.SELECT_PATTERN_GROUP_FOR_INDEX,
                                Program.AssemblyTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                        isUserCanceled = true;
                    }
                    else
                    {
                        bool r = this.indexer.RefreshPatternsTree(this.patternGroupsForIndexing);
                    }

                    if (!isUserCanceled)
                    {
                        DateTime indexStartDate = DateTime.Now;
                        bool textHasChanges = false;

                        System.Diagnostics.Stopwatch stopwatch1 = new System.Diagnostics.Stopwatch();

                        stopwatch1.Start();

                        // The text passed here is the path from the text box; the artifact, HTML
                        // result and change flag come back through the ref parameters.
                        authoringInfos = this.indexer.IndexTextFile(text, artifact.ArtifactType, ref artifact, ref htmlIndexationResult, ref textHasChanges);

                        stopwatch1.Stop();

                        // Success means the indexer returned an authoring-info list, even an empty
                        // one.
                        functionReturnValue = (authoringInfos != null);

                        SyntaxAnalysis[] SyntaxAnalysiss = null;

                        SyntaxAnalysiss = Indexer.Indexer.GetSyntaxAnalysissFromAuthoringInfos(
                                                                   authoringInfos,
                                                                   text, false, true);


                        //New Results Table
                        this.indexFileArtifactIndexingResults.Init(this.dataStore,
                            artifact, htmlIndexationResult, SyntaxAnalysiss.ToList());


                    }
                    else
                    {
                        // A cancelled run counts as handled, so the caller adds no failure message
                        // to the warning already shown.
                        functionReturnValue = true;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions stop here and functionReturnValue stays false, so the caller then
                    // shows its own failure message as well.
                    LogV15.GetInstance().WriteException(ex);
                    MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.INDEX_FILE_INCORRECT,
                            Program.AssemblyTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                }
                finally
                {
                    // Runs on success, cancel and error alike, restoring the log type, cursor and
                    // status that were changed before indexing.
                    this.indexerConfiguration.Log_Type = oldLogType;

                    this.Cursor = Cursors.Default;
                    this.SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
                }
            }
            else
            {
                DialogResult r = MessageBox.Show(this.FindForm(), Cake.DomainReuser.Properties.Resources.INDEX_FILE_EMPTY,
                            Program.AssemblyTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                // An empty or whitespace path is reported here and returns true, so the caller
                // shows no second message.
                functionReturnValue = true;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit Dispose, not when
            // called from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndexFile));
            this.paragraphGroupBox = new System.Windows.Forms.GroupBox();
            this.browseFileButton = new System.Windows.Forms.Button();
            this.filePathTextBox = new System.Windows.Forms.TextBox();
            this.indexButton = new System.Windows.Forms.Button();
            this.indexFileArtifactIndexingResults = new ArtifactIndexingResults();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.paragraphGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // paragraphGroupBox
            // 
            resources.ApplyResources(this.paragraphGroupBox, "paragraphGroupBox");
            this.paragraphGroupBox.Controls.Add(this.browseFileButton);
            this.paragraphGroupBox.Controls.Add(this.filePathTextBox);
            this.paragraphGroupBox.Controls.Add(this.indexButton);
            this.errorProvider1.SetError(this.paragraphGroupBox, resources.GetString("paragraphGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.paragraphGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("paragraphGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.paragraphGroupBox, ((int)(resources.GetObject("paragraphGroupBox.IconPadding"))));
            this.paragraphGroupBox.Name = "paragraphGroupBox";
            this.paragraphGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.paragraphGroupBox, resources.GetString("paragraphGroupBox.ToolTip"));
            // 
            // browseFileButton
            // 
            resources.ApplyResources(this.browseFileButton, "browseFileButton");
            this.errorProvider1.SetError(this.browseFileButton, resources.GetString("browseFileButton.Error"));
            this.errorProvider1.SetIconAlignment(this.browseFileButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("browseFileButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.browseFileButton, ((int)(resources.GetObject("browseFileButton.IconPadding"))));
            this.browseFileButton.Name = "browseFileButton";
            this.toolTip1.SetToolTip(this.browseFileButton, resources.GetString("browseFileButton.ToolTip"));
            this.browseFileButton.Click += new System.EventHandler(this.browseFileButton_Click);
            // 
            // filePathTextBox
            // 
            this.filePathTextBox.AcceptsReturn = true;
            this.filePathTextBox.AcceptsTab = true;
            resources.ApplyResources(this.filePathTextBox, "filePathTextBox");
            this.errorProvider1.SetError(this.filePathTextBox, resources.GetString("filePathTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.filePathTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("filePathTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.filePathTextBox, ((int)(resources.GetObject("filePathTextBox.IconPadding"))));
            this.filePathTextBox.Name = "filePathTextBox";
            this.toolTip1.SetToolTip(this.filePathTextBox, resources.GetString("filePathTextBox.ToolTip"));
            // 
            // indexButton
            // 
            resources.ApplyResources(this.indexButton, "indexButton");
            this.errorProvider1.SetError(this.indexButton, resources.GetString("indexButton.Error"));
            this.errorProvider1.SetIconAlignment(this.indexButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("indexButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.indexButton, ((int)(resources.GetObject("indexButton.IconPadding"))));
            this.indexButton.Name = "indexButton";
            this.toolTip1.SetToolTip(this.indexButton, resources.GetString("indexButton.ToolTip"));
            this.indexButton.Click += new System.EventHandler(this.indexButton_Click);
            // 
            // indexFileArtifactIndexingResults
            // 
            resources.ApplyResources(this.indexFileArtifactIndexingResults, "indexFileArtifactIndexingResults");
            this.errorProvider1.SetError(this.indexFileArtifactIndexingResults, resources.GetString("indexFileArtifactIndexingResults.Error"));
            this.errorProvider1.SetIconAlignment(this.indexFileArtifactIndexingResults, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("indexFileArtifactIndexingResults.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.indexFileArtifactIndexingResults, ((int)(resources.GetObject("indexFileArtifactIndexingResults.IconPadding"))));
            this.indexFileArtifactIndexingResults.Name = "indexFileArtifactIndexingResults";
            this.toolTip1.SetToolTip(this.indexFileArtifactIndexingResults, resources.GetString("indexFileArtifactIndexingResults.ToolTip"));
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // IndexFile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this.indexFileArtifactIndexingResults);
            this.Controls.Add(this.paragraphGroupBox);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(420, 350);
            this.Name = "IndexFile";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.paragraphGroupBox.ResumeLayout(false);
            this.paragraphGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
