/*
 * Turns the user's choice of thesaurus report into a file on disk: Init fills the root-term filter
 * list and selects the alphabetical format, and the Export button calls ExportThesaurus.
 * ExportThesaurus subscribes to the repository's progress and status events, runs the single
 * export method whose radio button is checked, and unsubscribes in its finally block. Each export
 * method clears its own save dialog, asks for a path, and passes that path and the optional
 * rootTerm filter to the matching ThesaurusRepository export call. It then offers to open the
 * file. Afterwards it resets the status text and finalizes the progress bar through the base
 * control's methods.
 */
using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using Cake.ThesaurusLibrary;
using Cake.Utilities;
using Cake.DomainReuser;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Export
{
    public partial class Export : KnowledgeManagerBaseUserControl
    {
        const string spacing = "  ";
        const string separator = ": ";
        const string HTMLSeparator = ":&nbsp;";
        const string Cl = "CL";
        const string Sn = "SN";
        const string DefaultOWLFile = "OWLTemplate.xml";
        /// <summary>
        /// Holds the path of the most recent export and is overwritten by every export method
        /// before its repository call, so it carries no meaning between exports.
        /// </summary>
        string fileName = string.Empty;

        // Term to filter SIM report by discipline area
        Term rootTerm;

        /// <summary>
        /// The designer setup wires the Export button to btnOk_Click and the combo box to
        /// topTermComboBox_SelectedIndexChanged, so both handlers are live as soon as the
        /// constructor returns.
        /// </summary>
        public Export()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns whatever the base Init returns; the default format and the combo box data are
        /// set only when that result is true, so on false the form keeps no checked format and an
        /// empty filter list.
        /// </summary>
        public bool Init(DataStore dataStore)
        {
            bool result = false;
            result = base.Init(dataStore);
            if (result)
            {
                // Because ExportThesaurus tests the buttons in a fixed if/else order and does
                // nothing when none is checked, preselecting a button means the first click always
                // produces some report.
                alphabeticalRadioButton.Checked = true;
                // The designer binds DisplayMember to RootTermName and ValueMember to RootTerm, so
                // each item returned here must expose those two properties for the text and the
                // SelectedValue cast below to work.
                topTermComboBox.DataSource = dataStore.Vocabulary.ThesaurusRepository.GetRootTermsForComboBox();
            }
            return result;
        }

        /// <summary>
        /// Every export runs on the UI thread from this click, so the form stays blocked until the
        /// chosen export and its dialogs finish.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            ExportThesaurus();
        }

        private void topTermComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Select Report Domain" index is 0, that item is in the list by default
            if (topTermComboBox.SelectedIndex == 0)
            {
                // A null rootTerm is passed unchanged to every repository export call, which is
                // how "no domain selected" reaches the export methods.
                rootTerm = null;
                return;
            }
            else
            {
                // SelectedValue is the item's RootTerm property because of ValueMember, so this
                // cast depends on that property holding a Term.
                rootTerm = (Term)this.topTermComboBox.SelectedValue;
            }
        }

        public void ExportThesaurus()
        {
            try
            {
                // Handlers are attached per export and removed in the finally block; without the
                // removal each further click would add another subscription, and one repository
                // event would then advance the progress bar several times.
                this.dataStore.Vocabulary.ThesaurusRepository.ProcessFinished += ThesaurusRepository_ProcessFinished;
                this.dataStore.Vocabulary.ThesaurusRepository.ProcessNextItem += ThesaurusRepository_ProcessNextItem;
                this.dataStore.Vocabulary.ThesaurusRepository.ProcessStarted += ThesaurusRepository_ProcessStarted;
                this.dataStore.Vocabulary.ThesaurusRepository.SetStatus += ThesaurusRepository_SetStatus;
                // Set mouse cursor to wait state
                this.Cursor = Cursors.WaitCursor;
                // Check which report was selected and runs this option
                if (alphabeticalHyperlinkedRadioButton.Checked)
                {
                    // The buttons share one group box, so only one can be checked and exactly one
                    // branch runs; if none were checked the chain falls through and no report is
                    // made.
                    AlphabeticalHyperlinked();
                }
                else if (hierarchyRadioButton.Checked)
                {
                    Hierarchy();
                }
                else if (indexedHierarchyRadioButton.Checked)
                {
                    IndexedHierarchy();
                }
                else if (alphabeticalRadioButton.Checked)
                {
                    Alphabetical();
                }
                else if (kwocRadioButton.Checked)
                {
                    Kwoc();
                }
                else if (statisticsRadioButton.Checked)
                {
                    StatisticsReport();
                }
                else if (kwicRadioButton.Checked)
                {
                    Kwic();
                }
                else if (glossaryRadioButton.Checked)
                {
                    Glossary();
                }
                else if (summarizedGlossaryRadioButton.Checked)
                {
                    SummarizedGlossary();
                }
                else if (OWLRadioButton.Checked)
                {
                    Owl();
                }
                else if (skosRadioButton.Checked)
                {
                    SkosRdfXml();
                }
            }
            catch (Exception ex)
            {
                // Exports that rethrow (Kwoc, Hierarchy, AlphabeticalHyperlinked, Kwic) and
                // failures outside their own try blocks, such as a save dialog error in
                // IndexedHierarchy, end up here and show only the exception message.
                MessageBox.Show(FindForm(), ex.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Runs even when the catch above shows a message, so the repository never keeps
                // references to this control's handlers after an export.
                this.dataStore.Vocabulary.ThesaurusRepository.ProcessFinished -= ThesaurusRepository_ProcessFinished;
                this.dataStore.Vocabulary.ThesaurusRepository.ProcessNextItem -= ThesaurusRepository_ProcessNextItem;
                this.dataStore.Vocabulary.ThesaurusRepository.ProcessStarted -= ThesaurusRepository_ProcessStarted;
                this.dataStore.Vocabulary.ThesaurusRepository.SetStatus -= ThesaurusRepository_SetStatus;
            }
            // Back to default mouse cursor
            this.Cursor = Cursors.Default;
        }

        #region ThesaurusRepository event handlers

        /// <summary>
        /// Null or empty status strings are ignored, so the repository can raise this event without
        /// text and the status line is left as it was.
        /// </summary>
        private void ThesaurusRepository_SetStatus(object sender, string status)
        {
            if (!string.IsNullOrEmpty(status))
            {
                SetStatusNeeded_Internal(status);
            }
        }

        /// <summary>
        /// Progress is initialized with maxElements before any status is shown, so later
        /// ProcessNextItem calls step within that range; for example maxElements 200 sets up a bar
        /// that 200 ProcessNextItem events would fill.
        /// </summary>
        private void ThesaurusRepository_ProcessStarted(object sender, string status, int maxElements)
        {
            InitProgressNeeded_Internal(maxElements);

            if (!string.IsNullOrEmpty(status))
            {
                SetStatusNeeded_Internal(status);
            }
        }

        private void ThesaurusRepository_ProcessNextItem(object sender, EventArgs e)
        {
            NextProgressBarValueNeeded_Internal();
        }

        private void ThesaurusRepository_ProcessFinished(object sender, EventArgs e)
        {
            FinalizeProgressBarValueNeeded_Internal();
        }

        #endregion //ThesaurusRepository event handlers

        /// <summary>
        /// Unlike the other exports, this one writes no rootTerm filter and is the only one that
        /// shows a finished-export status before asking to open the file.
        /// </summary>
        private void StatisticsReport()
        {
            // Clearing FileName stops the dialog from prefilling the path chosen in the previous
            // export.
            saveFileDialogStatistic.FileName = string.Empty;
            try
            {
                // Save dialog
                if (saveFileDialogStatistic.ShowDialog(this) == DialogResult.OK)
                {
                    // Set mouse cursor to wait state
                    this.Cursor = Cursors.WaitCursor;
                    // The path goes by reference, so the repository may reassign this.fileName;
                    // the report offered for opening is still the path taken from the dialog.
                    this.fileName = saveFileDialogStatistic.FileName;

                    // Export
                    this.dataStore.Vocabulary.ThesaurusRepository.Export_StatisticReport(ref this.fileName);

                    SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.FINISH_EXPORT_PROCESS_ACTIVE);

                    // Back to default mouse cursor
                    this.Cursor = Cursors.Default;

                    // Question user about opening generated report
                    OpenReport(saveFileDialogStatistic.FileName);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                // Shows a fixed resource message rather than ex.Message, and the exception is
                // logged first, so the details are only in the log.
                MessageBox.Show(FindForm(), Cake.DomainReuser.Properties.Resources.CANNOT_CREATE_THESAURUS_REPORT, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The finally also runs when the user cancels the dialog, so Ready and a finalized
                // progress bar are set even when nothing was exported.
                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
                FinalizeProgressBarValueNeeded_Internal();
            }
        }

        private void Kwoc()
        {
            saveFileDialogKwoc.FileName = string.Empty;
            try
            {
                // Save dialog
                if (saveFileDialogKwoc.ShowDialog(this) == DialogResult.OK)
                {
                    // Set mouse cursor to wait state
                    this.Cursor = Cursors.WaitCursor;
                    this.fileName = saveFileDialogKwoc.FileName;

                    // Export
                    this.dataStore.Vocabulary.ThesaurusRepository.Export_Kwoc(ref this.fileName, this.rootTerm);

                    // Back to default mouse cursor
                    this.Cursor = Cursors.Default;

                    // Question user about opening generated report
                    OpenReport(saveFileDialogKwoc.FileName);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                // Rethrowing after logging hands the exception to ExportThesaurus, whose catch
                // shows ex.Message, so the user still sees the error once.
                throw;
            }
            finally
            {
                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
                FinalizeProgressBarValueNeeded_Internal();
            }
        }

        /// <summary>
        /// The repository reports problems through strMessage as well as by exceptions; any
        /// non-blank text is treated as a failure to warn about, and then the offer to open the
        /// file is skipped.
        /// </summary>
        private void Owl()
        {
            saveFileDialogOwl.FileName = string.Empty;

            try
            {
                // Save dialog
                if (saveFileDialogOwl.ShowDialog(this) == DialogResult.OK)
                {
                    // Set mouse cursor to wait state
                    this.Cursor = Cursors.WaitCursor;
                    this.fileName = saveFileDialogOwl.FileName;

                    string strMessage = string.Empty;

                    // Export
                    this.dataStore.Vocabulary.ThesaurusRepository.Export_Owl(this.fileName, this.rootTerm, ref strMessage, null);

                    // Back to default mouse cursor
                    this.Cursor = Cursors.Default;

                    // IsNullOrWhiteSpace means a message of only spaces or line breaks counts as
                    // success and leads to the open-report question.
                    if (!string.IsNullOrWhiteSpace(strMessage))
                    {
                        MessageBox.Show(this.FindForm(), strMessage, Program.AssemblyTitle, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // Question user about opening generated report
                        OpenReport(saveFileDialogOwl.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(FindForm(), ex.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
                FinalizeProgressBarValueNeeded_Internal();
            }
        }

        /// <summary>
        /// Follows the same strMessage pattern as Owl, passing string.Empty as the third repository
        /// argument.
        /// </summary>
        private void SkosRdfXml()
        {
            saveFileDialogSkosRdfXml.FileName = string.Empty;

            try
            {
                // Save dialog
                if (saveFileDialogSkosRdfXml.ShowDialog(this) == DialogResult.OK)
                {
                    // Set mouse cursor to wait state
                    Cursor = Cursors.WaitCursor;
                    this.fileName = saveFileDialogSkosRdfXml.FileName;
                    string strMessage = string.Empty;

                    // Export
                    this.dataStore.Vocabulary.ThesaurusRepository.Export_SkosRdfXml(this.fileName, this.rootTerm, string.Empty, ref strMessage);

                    // Back to default mouse cursor
                    this.Cursor = Cursors.Default;

                    if (!string.IsNullOrWhiteSpace(strMessage))
                    {
                        MessageBox.Show(this.FindForm(), strMessage, Program.AssemblyTitle, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // Question user about opening generated report
                        OpenReport(saveFileDialogSkosRdfXml.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this.FindForm(), ex.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
                FinalizeProgressBarValueNeeded_Internal();
            }
        }

        /// <summary>
        /// Errors are not rethrown; the catch finalizes the progress bar and shows the message, and
        /// the finally then finalizes it again and sets the status to Ready.
        /// </summary>
        private void Alphabetical()
        {
            saveFileDialogAlphabetical.FileName = string.Empty;
            try
            {
                // Save dialog
                if (this.saveFileDialogAlphabetical.ShowDialog(this) == DialogResult.OK)
                {
                    // Set mouse cursor to wait state
                    this.Cursor = Cursors.WaitCursor;

                    this.fileName = saveFileDialogAlphabetical.FileName;

                    this.dataStore.Vocabulary.ThesaurusRepository.Export_Alphabetical(this.fileName, this.rootTerm);

                    // Back to default mouse cursor
                    this.Cursor = Cursors.Default;

                    // Question user about opening generated report
                    OpenReport(saveFileDialogAlphabetical.FileName);
                }
            }
            catch (Exception ex)
            {
                FinalizeProgressBarValueNeeded_Internal();
                MessageBox.Show(FindForm(), ex.Message, Program.AssemblyTitle, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
            }
            finally
            {
                FinalizeProgressBarValueNeeded_Internal();
                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
            }
        }

        /// <summary>
        /// The cluster question is asked after the save dialog closes, with the wait cursor already
        /// set, and its answer is read only once for this export.
        /// </summary>
        private void Hierarchy()
        {
            saveFileDialogHierarchy.FileName = string.Empty;
            try
            {
                // Save dialog
                if (saveFileDialogHierarchy.ShowDialog(this) == DialogResult.OK)
                {
                    // Set mouse cursor to wait state
                    this.Cursor = Cursors.WaitCursor;

                    this.fileName = saveFileDialogHierarchy.FileName;

                    bool showCluster = false;
                    var result = MessageBox.Show(Cake.DomainReuser.Properties.Resources.ExportClustersOfTermsQuestion, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    // Only a Yes answer sets showCluster true; No leaves the default of false.
                    showCluster = result == DialogResult.Yes;

                    this.dataStore.Vocabulary.ThesaurusRepository.Export_Hierarchy(this.fileName, this.rootTerm, showCluster);

                    // Back to default mouse cursor
                    this.Cursor = Cursors.Default;

                    // Question user about opening generated report
                    OpenReport(saveFileDialogHierarchy.FileName);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                throw;
            }
            finally
            {
                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
                FinalizeProgressBarValueNeeded_Internal();
            }
        }

        /// <summary>
        /// ExportThesaurus calls this with no argument, so includeClassificationCode is always true
        /// on that path.
        /// </summary>
        private void IndexedHierarchy(bool includeClassificationCode = true)
        {
            saveFileDialogIndexedHierarchy.FileName = string.Empty;
            // The dialog is shown outside the try, so cancelling skips the finally, and the status
            // and progress bar are left as they were; a dialog exception goes to ExportThesaurus
            // instead.
            if (saveFileDialogIndexedHierarchy.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // Set mouse cursor to wait state
                    this.Cursor = Cursors.WaitCursor;

                    this.fileName = saveFileDialogIndexedHierarchy.FileName;

                    string strMessage = string.Empty;

                    // A non-blank strMessage set by the repository is shown as a warning and
                    // suppresses the open-report question, just as in Owl and SkosRdfXml.
                    this.dataStore.Vocabulary.ThesaurusRepository.Export_IndexedHierarchy(this.fileName, this.rootTerm, includeClassificationCode, ref strMessage);

                    // Back to default mouse cursor
                    this.Cursor = Cursors.Default;

                    if (!string.IsNullOrWhiteSpace(strMessage))
                    {
                        MessageBox.Show(this.FindForm(), strMessage, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // Question user about opening generated report
                        OpenReport(saveFileDialogIndexedHierarchy.FileName);
                    }
                }
                catch (Exception ex)
                {
                    // This message box has no owner form and uses this.Text as its caption, unlike
                    // the other exports, which use Program.AssemblyTitle.
                    MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
                    FinalizeProgressBarValueNeeded_Internal();
                }
            }
        }

        private void AlphabeticalHyperlinked()
        {
            saveFileDialogHtml.FileName = string.Empty;
            // Like IndexedHierarchy, a cancelled dialog returns at once without resetting the
            // status or the progress bar.
            if (saveFileDialogHtml.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // Set mouse cursor to wait state
                    this.Cursor = Cursors.WaitCursor;

                    this.fileName = saveFileDialogHtml.FileName;

                    this.dataStore.Vocabulary.ThesaurusRepository.Export_AlphabeticalHyperlinked(this.fileName, this.rootTerm);

                    // Back to default mouse cursor
                    this.Cursor = Cursors.Default;

                    // Question user about opening generated report
                    OpenReport(saveFileDialogHtml.FileName);
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    // The exception is logged here and rethrown, and ExportThesaurus then shows
                    // its message; the finally still resets status and progress first.
                    throw;
                }
                finally
                {
                    SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
                    FinalizeProgressBarValueNeeded_Internal();
                }
            }
        }

        /// <summary>
        /// Same flow as Kwoc except that the path is passed by value, so the repository cannot
        /// change this.fileName.
        /// </summary>
        private void Kwic()
        {
            saveFileDialogKwic.FileName = string.Empty;
            try
            {
                // Save dialog
                if (saveFileDialogKwic.ShowDialog(this) == DialogResult.OK)
                {
                    // Set mouse cursor to wait state
                    this.Cursor = Cursors.WaitCursor;
                    this.fileName = saveFileDialogKwic.FileName;

                    this.dataStore.Vocabulary.ThesaurusRepository.Export_Kwic(this.fileName, this.rootTerm);

                    // Back to default mouse cursor
                    this.Cursor = Cursors.Default;

                    // Question user about opening generated report
                    OpenReport(saveFileDialogKwic.FileName);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                throw;
            }
            finally
            {
                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
                FinalizeProgressBarValueNeeded_Internal();
            }
        }

        private void Glossary()
        {
            saveFileDialogGlossary.FileName = string.Empty;
            try
            {
                // Save dialog
                if (saveFileDialogGlossary.ShowDialog(this) == DialogResult.OK)
                {
                    // Set mouse cursor to wait state
                    this.Cursor = Cursors.WaitCursor;
                    this.fileName = saveFileDialogGlossary.FileName;
                    this.dataStore.Vocabulary.ThesaurusRepository.Export_Glossary(this.fileName, this.rootTerm);

                    // Back to default mouse cursor
                    this.Cursor = Cursors.Default;

                    OpenReport(saveFileDialogGlossary.FileName);
                }
            }
            catch (Exception ex)
            {
                // Glossary failures are shown but not logged, unlike the exports that call
                // WriteException.
                MessageBox.Show(FindForm(), ex.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
                FinalizeProgressBarValueNeeded_Internal();
            }
        }

        private void SummarizedGlossary()
        {
            saveFileDialogSummarizedGlossary.FileName = string.Empty;
            try
            {
                // Save dialog
                if (saveFileDialogSummarizedGlossary.ShowDialog(this) == DialogResult.OK)
                {
                    // Set mouse cursor to wait state
                    this.Cursor = Cursors.WaitCursor;
                    this.fileName = saveFileDialogSummarizedGlossary.FileName;
                    this.dataStore.Vocabulary.ThesaurusRepository.Export_SummarizedGlossary(this.fileName, this.rootTerm);

                    // Back to default mouse cursor
                    this.Cursor = Cursors.Default;

                    // Question user about opening generated report
                    OpenReport(saveFileDialogSummarizedGlossary.FileName);
                }
            }
            catch (Exception ex)
            {
                // As in Glossary, the exception is shown with its message and not logged or
                // rethrown.
                MessageBox.Show(FindForm(), ex.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);
                FinalizeProgressBarValueNeeded_Internal();
            }
        }

        /// <summary>
        /// The default button is Yes, so pressing Enter opens the report; any other answer leaves
        /// the file unopened.
        /// </summary>
        private void OpenReport(string fileName)
        {
            if (MessageBox.Show(Cake.ThesaurusLibrary.My.Resources.Resources.OPEN_REPORT, Program.AssemblyTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                DialogResult.Yes)
            {
                try
                {
                    // Process.Start is given the file path itself, so which program opens it is
                    // left to the system's handling of that path.
                    System.Diagnostics.Process.Start(fileName);
                }
                catch (Exception ex)
                {
                    // Launch failures are shown here and not rethrown, so a file that cannot be
                    // opened never reaches the caller's error handling or its log.
                    MessageBox.Show(FindForm(), ex.Message, Program.AssemblyTitle, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }
            }
        }
    }
}
