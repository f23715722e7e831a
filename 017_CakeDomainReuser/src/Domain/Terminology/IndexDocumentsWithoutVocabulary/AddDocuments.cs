/*
 * Lets the user build a list of .txt documents in a grid, choose some of them with a check column,
 * and send the checked ones to indexing. Single files and folders are added through browse
 * dialogs, checked on disk, and appended as checked rows; a path already in the grid is not added
 * again. GenerateTermsProcess offers to save pending engine changes and asks for confirmation. It
 * then runs IndexFileForm modally on the checked rows, raises the two refresh callbacks, and opens
 * a term results window. The documents count label is formatted from the text captured in Init, so
 * Init has to run before anything calls Refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Indexer.PatternsTree;
using Cake.RBS.PL;
using Cake.SpecialSentenceManager.UI;
using Cake.Utilities;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Terminology;
using Oslc.Km.Parsers;
using TBS.IndexingOutput.DAL.Implementation;

namespace Cake.DomainReuser.Domain.Terminology.IndexDocumentsWithoutVocabulary
{
    public partial class AddDocuments : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// Cell keys for the check column and the path column; they must equal the Name values the
        /// designer gives those columns, or every cell lookup by name fails.
        /// </summary>
        private const string SelectedDocument = "SelectDocument";
        private const string DocumentAsString = "Documents";
        /// <summary>
        /// Optional callbacks the owner assigns; GenerateTermsProcess raises this one, and then
        /// RefreshIntegrity, only after Index reports success.
        /// </summary>
        internal EventHandler RefreshTermsDatagrid;
        internal EventHandler RefreshIntegrity;
        /// <summary>
        /// Holds the label's original designer text, which is used as the format string with the
        /// formatted row count as its only argument.
        /// </summary>
        private string numDocumentsFormat;

        #region Constructor

        public AddDocuments()
        {
            // InitializeComponent has to run first, because the lines below hand the created group
            // box and grid to the base class.
            InitializeComponent();
            base.CanHideFilter = true;
            base.MainControl = listOfDocumentsGroupBox;
            base.FilterControl = null;
            documentsDataGridView.InitializeForKnowledgeManager(false);
            LoadLocalizedErrorMessagesForControlCollection(base.Controls);

            // Clear Error Messages
            ClearErrorMessagesForControlCollection(base.Controls);
        }

        #endregion

        #region Init

        /// <summary>
        /// Runs the base Init and, only when it succeeds, captures the label text as the format
        /// before overwriting it with the count. A second successful call would capture the already
        /// formatted text as the format.
        /// </summary>
        public bool Init(DataStore dataStore)
        {
            bool result = false;

            result = base.Init(dataStore);

            if (result)
            {
                numDocumentsFormat = documentsNumberLabel.Text;
                documentsNumberLabel.Text = String.Format(numDocumentsFormat, documentsDataGridView.RowCount.ToCounterFormattedLabel());
            }

            return result;
        }
        #endregion

        #region Events

        /// <summary>
        /// Every exception from browsing, validating or adding is logged and turned into one
        /// generic warning, so the user never sees the raw error.
        /// </summary>
        private void addDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DoAddDocument();
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, Resources.CANNOT_ADD_DOCUMENT_TO_LIST, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Both the documents context menu item and the split button's menu item are wired to this
        /// handler and to the one below it; the only difference between them is the recursion flag.
        /// </summary>
        private void addFolderIncludingSubfoldersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DoAddFolder(true);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, Resources.CANNOT_ADD_DOCUMENT_TO_LIST, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void addFolderWithoutSubfoldersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DoAddFolder(false);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, Resources.CANNOT_ADD_DOCUMENT_TO_LIST, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UnselectAll();
        }

        private void invertSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InvertSelected();
        }

        /// <summary>
        /// The check column is read-only, so a click does not change the value by itself and the
        /// code flips it here. RowIndex -1 is the header row and is skipped. ColumnIndex is the
        /// column's position in the collection, not its display order, so reordering columns does
        /// not move the check column away from 0.
        /// </summary>
        private void documentsDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                // The cast works because every row is added with a bool true in this cell.
                bool selected = (Boolean)documentsDataGridView.Rows[e.RowIndex].Cells[SelectedDocument].Value;
                if (selected)
                {
                    documentsDataGridView.Rows[e.RowIndex].Cells[SelectedDocument].Value = false;
                }
                else
                {
                    documentsDataGridView.Rows[e.RowIndex].Cells[SelectedDocument].Value = true;
                }
            }
        }

        private void documentsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // One flag enables or disables six items. That includes the check-all, uncheck-all and
            // invert items, which act on every row but are still disabled when no row is
            // highlighted.
            bool hasSelection = documentsDataGridView.SelectedRows != null && documentsDataGridView.SelectedRows.Count > 0;

            deleteSelectedDocumentsToolStripMenuItem.Enabled = hasSelection;
            checkToolStripMenuItem.Enabled = hasSelection;
            uncheckToolStripMenuItem.Enabled = hasSelection;
            selectAllToolStripMenuItem.Enabled = hasSelection;
            unselectAllToolStripMenuItem.Enabled = hasSelection;
            invertSelectedToolStripMenuItem.Enabled = hasSelection;
        }

        private void folderDocumentsTextBox_Click(object sender, EventArgs e)
        {
        }

        private void folderDocumentsTextBox_Enter(object sender, EventArgs e)
        {

        }

        private void fileDocumentsTextBox_Enter(object sender, EventArgs e)
        {

        }

        private void fileDocumentsTextBox_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Highlights every grid row; it does not change any check box.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            documentsDataGridView.SelectAll();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            documentsDataGridView.ClearSelection();
        }

        /// <summary>
        /// Copies the highlighted rows' cells. An ExternalException, raised when the clipboard
        /// cannot be opened, is only logged, and the user gets no message.
        /// </summary>
        private void copyRowDataToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (documentsDataGridView.SelectedRows != null && documentsDataGridView.SelectedRows.Count > 0)
                {
                    Clipboard.SetDataObject(documentsDataGridView.GetClipboardContent());
                }
            }
            catch (System.Runtime.InteropServices.ExternalException existsex)
            {
                LogV15.GetInstance().WriteException(existsex);
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Refresh();
        }

        private void documentsDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            documentsDataGridView.CheckRightClickWithSelection(e.Button, e.RowIndex, e.ColumnIndex);
        }

        private void generateButton_Click(object sender, EventArgs e)
        {
            GenerateTermsProcess();
        }

        #endregion


        #region Auxiliar Methods
        /// <summary>
        /// Scans all rows for an exact match with string.Equals, which is ordinal and
        /// case-sensitive. For example, "C:\a.txt" and "c:\a.txt" both end up in the grid. A new
        /// row starts checked.
        /// </summary>
        private void LoadFileDataGridView(string fileName)
        {
            bool extist = false;
            foreach (DataGridViewRow row in documentsDataGridView.Rows)
            {
                if (fileName.Equals((string)row.Cells[DocumentAsString].Value))
                {
                    extist = true;
                }
            }
            if (!extist)
            {
                documentsDataGridView.Rows.Add(new object[] { true, fileName });
            }
        }

        /// <summary>
        /// Does the same duplicate test once per incoming file, which costs rows times files
        /// comparisons. The flag is reset after a duplicate so the next file starts out as not
        /// existing. Duplicates inside the incoming list are caught too, because each added row is
        /// in the grid before the next file is compared.
        /// </summary>
        private void LoadFolderDataGridView(List<string> files)
        {
            bool existDocument = false;
            if (files != null && files.Count > 0)
            {
                foreach (string filename in files)
                {
                    foreach (DataGridViewRow row in documentsDataGridView.Rows)
                    {
                        if (filename.Equals((string)row.Cells[DocumentAsString].Value))
                        {
                            existDocument = true;
                        }
                    }
                    if (!existDocument)
                    {
                        documentsDataGridView.Rows.Add(new object[] { true, filename });
                    }
                    else
                    {
                        existDocument = false;
                    }
                }
            }
        }

        private void deleteSelectedDocumentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedDocuments();
        }

        /// <summary>
        /// The selected rows are first copied into a separate list, because removing rows while
        /// enumerating SelectedRows would change that collection during the loop. The count label
        /// is refreshed only when something was removed.
        /// </summary>
        private void DeleteSelectedDocuments()
        {
            List<DataGridViewRow> rowsDeleted = null;

            if (documentsDataGridView.SelectedRows != null && documentsDataGridView.SelectedRows.Count > 0)
            {
                rowsDeleted = new List<DataGridViewRow>();
                foreach (DataGridViewRow rowDeleted in documentsDataGridView.SelectedRows)
                {
                    rowsDeleted.Add(rowDeleted);
                }

                if (rowsDeleted != null && rowsDeleted.Count > 0)
                {
                    foreach (DataGridViewRow rowDeleted in rowsDeleted)
                    {
                        documentsDataGridView.Rows.Remove(rowDeleted);
                    }
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Check and uncheck act only on highlighted rows, while SelectAll, UnselectAll and
        /// InvertSelected below act on every row.
        /// </summary>
        private void checkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rowSelected in documentsDataGridView.SelectedRows)
            {
                rowSelected.Cells[SelectedDocument].Value = true;
            }
        }

        private void uncheckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rowSelected in documentsDataGridView.SelectedRows)
            {
                rowSelected.Cells[SelectedDocument].Value = false;
            }
        }

        private void SelectAll()
        {
            foreach (DataGridViewRow row in documentsDataGridView.Rows)
            {
                row.Cells[SelectedDocument].Value = true;
            }
        }

        private void UnselectAll()
        {
            foreach (DataGridViewRow row in documentsDataGridView.Rows)
            {
                row.Cells[SelectedDocument].Value = false;
            }
        }

        private void InvertSelected()
        {
            foreach (DataGridViewRow row in documentsDataGridView.Rows)
            {
                // Relies on the cell holding a bool, as LoadFileDataGridView and
                // LoadFolderDataGridView guarantee.
                if ((Boolean)row.Cells[SelectedDocument].Value)
                {
                    row.Cells[SelectedDocument].Value = false;
                }
                else
                {
                    row.Cells[SelectedDocument].Value = true;
                }
            }
        }

        /// <summary>
        /// Inside the body, result means "invalid" and is negated on return. A missing folder, a
        /// folder with no matching files, or any exception all return false. On success the
        /// matching paths come back through files.
        /// </summary>
        private bool ValidateFolder(string folderName, bool includeSubFolders, ref List<string> files)
        {
            bool result = true;

            try
            {
                result = !Directory.Exists(folderName);
                if (result)
                {
                    MessageBox.Show(this, Resources.DIRECTORY_NOT_EXISTS, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Only *.txt files are collected, with or without subfolders as the caller
                    // asked.
                    files = GetFilesFromDirectory(folderName, "*.txt", includeSubFolders);
                    result = (files == null || files.Count == 0);
                    if (result)
                    {
                        MessageBox.Show(this, Resources.CANNOT_CORRECT_FILES_IN_THIS_FOLDER, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = true;
            }

            return !result;
        }

        /// <summary>
        /// Uses the same inverted flag as ValidateFolder. The file must exist and its name must end
        /// in .txt in any letter case, so "A.TXT" passes; any exception counts as invalid.
        /// </summary>
        private bool ValidateDocument(string fileName)
        {
            bool result = true;

            try
            {
                result = !File.Exists(fileName);
                if (result)
                {
                    MessageBox.Show(this, Resources.FILE_NOT_EXISTS, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    result = (!fileName.EndsWith(".txt", StringComparison.OrdinalIgnoreCase));
                    if (result)
                    {
                        MessageBox.Show(this, Resources.CANNOT_CORRECT_FILE, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = true;
            }

            return !result;
        }

        private void DoAddDocument()
        {
            // BrowseForFile returns an empty string on cancel or error, so nothing is added then.
            string fileName = this.BrowseForFile();
            if (!String.IsNullOrWhiteSpace(fileName))
            {
                if (ValidateDocument(fileName))
                {
                    this.LoadFileDataGridView(fileName);
                    Refresh();
                }
            }
        }

        private void DoAddFolder(bool includeSubFolders)
        {
            string folderName = BrowseForFolder();
            if (!String.IsNullOrWhiteSpace(folderName))
            {
                // The list passed in is replaced inside ValidateFolder and is only read after
                // validation succeeds.
                List<string> files = new List<string>();
                if (ValidateFolder(folderName, includeSubFolders, ref files))
                {
                    this.LoadFolderDataGridView(files);
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Never returns null; on an empty name or an exception it returns whatever it has
        /// collected so far, which may be an empty list. With recursion, the files of all
        /// subfolders come before this folder's own files, in depth-first order. A failing
        /// subfolder shows its own warning and gives back a partial list, and the walk continues.
        /// </summary>
        private List<string> GetFilesFromDirectory(string directoryName, string filterFile, bool includeSubdirectories)
        {
            List<string> result = null;

            result = new List<string>();

            try
            {
                if (!String.IsNullOrWhiteSpace(directoryName))
                {

                    if (includeSubdirectories)
                    {
                        var directories = Directory.GetDirectories(directoryName);
                        List<string> subDirectoryFiles = null;
                        foreach (string subdirectory in directories)
                        {
                            subDirectoryFiles = GetFilesFromDirectory(subdirectory, filterFile, includeSubdirectories);
                            result.AddRange(subDirectoryFiles);
                        }
                        directories.EnsureClear();
                    }

                    // With a pattern like "*.txt", Windows also matches longer extensions such as
                    // ".txte". The loop below filters those out.
                    var filteredFiles = Directory.GetFiles(directoryName, filterFile);
                    foreach (string file in filteredFiles)
                    {
                        // Compares the pattern without its leading star against the same number of
                        // trailing characters, ignoring case. For "notes.txte", the last four
                        // characters are "txte", which does not equal ".txt", so the file is
                        // rejected. For "a.TXT", ".TXT" matches.
                        if (String.Compare(filterFile.Substring(1), file.Substring(file.Length - filterFile.Length + 1), true) == 0)
                        {
                            result.Add(file);
                        }
                    }
                    filteredFiles.EnsureClear();
                }
                else
                {
                    MessageBox.Show(this.FindForm(), Resources.DIRECTORY_FOLDER_EMPTY, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this.FindForm(), Resources.DIRECTORY_FOLDER_INCORRECT, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return result;
        }

        /// <summary>
        /// Builds one Document per checked row from its path cell, keeping the grid's row order;
        /// unchecked rows are ignored.
        /// </summary>
        private List<Document> GetSelectedFiles()
        {
            var result = new List<Document>();

            Document documentsEnt = null;
            foreach (DataGridViewRow row in documentsDataGridView.Rows)
            {
                if ((bool)row.Cells[SelectedDocument].Value)
                {
                    documentsEnt = new Document((string)row.Cells[DocumentAsString].Value);
                    result.Add(documentsEnt);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the chosen folder, or an empty string when the dialog is cancelled or throws;
        /// the dialog is disposed either way.
        /// </summary>
        private string BrowseForFolder()
        {
            string selectedPath = string.Empty;
            FolderBrowserDialogEx dialog = null;

            try
            {
                dialog = new FolderBrowserDialogEx();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    selectedPath = dialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, Resources.CANNOT_SELECT_DIRECTORY, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (dialog != null)
                {
                    dialog.Dispose();
                }
            }

            return selectedPath;
        }

        private string BrowseForFile()
        {
            string selectedPath = string.Empty;
            try
            {
                // Clearing FileName first means the previous choice is not preselected when the
                // dialog opens.
                openFileDialog.FileName = selectedPath;
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    selectedPath = openFileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, Resources.CANNOT_SELECT_FILE, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                openFileDialog.Dispose();
            }
            return selectedPath;
        }

        /// <summary>
        /// The save prompt and the confirmation prompt use the WPF MessageBox, while the warnings
        /// use the Windows Forms one. Declining either prompt ends the method without indexing and
        /// leaves the check marks as they were.
        /// </summary>
        private void GenerateTermsProcess()
        {
            bool closeAction = false;
            bool indexFiles = false;

            var srcItemsSelected = this.GetSelectedFiles();
            //Guard to check if there are files selected
            if (srcItemsSelected != null && srcItemsSelected.Count > 0)
            {
                //First we check if there are changes to save
                indexFiles = dataStore.ChangesInEngine();
                // ChangesInEngine decides whether the user is first asked to save; declining skips
                // indexing entirely.
                if (indexFiles)
                {
                    if (System.Windows.MessageBox.Show(Resources.SAVE_CHANGES_BEFORE_GENERATE_TERMS, Program.AssemblyTitle, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information) == System.Windows.MessageBoxResult.Yes)
                    {
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        engine.Save();
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        indexFiles = true;
                    }
                    else
                    {
                        indexFiles = false;
                    }
                }
                else
                {
                    //If there are not changes we can index files yet
                    indexFiles = true;
                }

                //If we had or not changed to save we could index all clear after
                if (indexFiles)
                {
                    // This confirmation comes before every index run, whether or not anything was
                    // saved.
                    if (System.Windows.MessageBox.Show(Resources.REPORT_DELETE_FREQUENCIES, Program.AssemblyTitle, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information) == System.Windows.MessageBoxResult.Yes)
                    {
                        indexFiles = this.Index(srcItemsSelected, ref closeAction);
                        // Every row is unchecked after the indexing form closes, even when
                        // indexing failed.
                        UnselectAll();
                        if (!indexFiles)
                        {
                            MessageBox.Show(this, Resources.CANNOT_INDEX_FILE, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The callbacks are raised after a successful run and after an Abort, but
                        // not after a failure, which returns above.
                        if (RefreshTermsDatagrid != null)
                        {
                            RefreshTermsDatagrid(this, EventArgs.Empty);
                        }

                        if (RefreshIntegrity != null)
                        {
                            RefreshIntegrity(this, EventArgs.Empty);
                        }
                        //Return if user wants cancel process
                        if (!closeAction)
                        {
                            // closeAction is true only when the indexing form returned Abort, so
                            // the results window opens just after an OK result.
                            ViewFrequenciesResults();
                        }
                    }
                    else
                    {
                        indexFiles = true;
                        closeAction = true;
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show(this, Resources.THERE_IS_NOT_CHECK_FILES_FOR_INDEX, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                indexFiles = true;
                closeAction = true;
            }
        }

        /// <summary>
        /// Maps the form's result as follows. OK gives true with cancel false, and Abort gives true
        /// with cancel true. Any other result, such as Cancel, gives false and leaves cancel
        /// unchanged. An exception while creating or showing the form gives false.
        /// </summary>
        private bool Index(List<Document> files, ref bool cancel)
        {
            bool result = false;

            try
            {
                IndexFileForm indexFileForm = new IndexFileForm();
                // The form receives the data store, the documents and this control, which is also
                // its dialog owner.
                indexFileForm.Init(dataStore, files, this);
                DialogResult dialogResult = indexFileForm.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    result = true;
                    cancel = false;
                }
                else if (dialogResult == DialogResult.Abort)
                {
                    cancel = true;
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
            }

            return result;
        }

        private void viewFrequenciesResultsButton_Click(object sender, EventArgs e)
        {
            ViewFrequenciesResults();
        }

        /// <summary>
        /// Opens a new results window without waiting for it, so each call creates another window.
        /// </summary>
        private void ViewFrequenciesResults()
        {
            var selectTermsWindow = new SelectTermsWindow();
            selectTermsWindow.Init(dataStore, true, false);
            selectTermsWindow.Show();
        }
        #endregion

        /// <summary>
        /// Declared with new, so it only hides Control.Refresh. A call through a Control reference
        /// runs the base method alone and leaves the count label stale, while calls inside this
        /// class repaint and then reformat the count.
        /// </summary>
        private new void Refresh()
        {
            base.Refresh();
            documentsNumberLabel.Text = String.Format(numDocumentsFormat, documentsDataGridView.RowCount.ToCounterFormattedLabel());
        }

        /// <summary>
        /// Does the same work as the context menu's add document item, with the same logging and
        /// warning on failure.
        /// </summary>
        private void addDocumentButton_Click(object sender, EventArgs e)
        {
            try
            {
                DoAddDocument();
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, Resources.CANNOT_ADD_DOCUMENT_TO_LIST, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
