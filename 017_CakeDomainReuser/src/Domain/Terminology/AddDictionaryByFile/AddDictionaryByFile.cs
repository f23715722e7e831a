/*
 * Lets the user build a list of dictionary files, each paired with a term tag, an optional
 * semantic, a language and two flags, and then submit the whole list to the knowledge base in one
 * step. Init must run first: it creates the in-memory DictionaryTagDataTable, captures the counter
 * label's format and preselects the engine's noun type and working language. Each add validates
 * the inputs, inserts one row through dataStore.DictionaryTag and shows the table through a
 * DataView that is created on the first add and reused after that. The designer sets the grid to
 * virtual mode, so it stores no cell data; each cell's text is pulled through CellValueNeeded and
 * GetResultValue, which index the DataView by row. Deleting rows, sorting by header click and
 * refreshing all work through that same view, and the submit button hands the whole table to
 * AddDictionariesToKnowledgeBase and can open the temp file that call reports.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.TermTags.TermTagSelection;
using Privara;
using Language = Cake.Engine.Language;
using Window = System.Windows.Window;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;

#endregion

namespace Cake.DomainReuser.Domain.Terminology.AddDictionaryByFile
{
    /// <summary>
    ///   Dictionary's Add Form
    /// </summary>
    public partial class AddDictionaryByFile : KnowledgeManagerBaseUserControl
    {
        // Private members
        #region Private members

        #region Controls

        private DictionaryTagDataSet.DictionaryTagDataTable dictionaryDataTable;
        /// <summary>
        /// Stays null until the first successful add creates it in LoadDictionaryDataGridView;
        /// GetResultValue, SortDataGrid and DeleteDictionary check for null before using it.
        /// </summary>
        private DataView dictionaryDataView;
        /// <summary>
        /// Sort expression passed to the DataView and to LoadResults; LoadDictionaryDataGridView
        /// turns a null value into an empty string before either uses it.
        /// </summary>
        private string dictionarySortExpresion;
        /// <summary>
        /// Composite format taken from the counter label's designer text in Init; Refresh fills its
        /// {0} placeholder with the formatted row count.
        /// </summary>
        private string numDictionaryFormat;
        // Variable used to store the MouseDown Event	
        private DataGridViewColumn currentColumn;
        /// <summary>
        /// Sort state kept between header clicks: ColumnHeaderMouseClicked receives currentColumn,
        /// currentSort and resultSortExpresion by ref and updates them there.
        /// </summary>
        private SortOrder currentSort;
        private string resultSortExpresion;
        /// <summary>
        /// Passed by ref, together with the column name "TermTag", to both LoadResults and
        /// ColumnHeaderMouseClicked.
        /// </summary>
        private CAKEElement termTag;

        /// <summary>
        /// Backing fields for the three Selected* properties; new rows copy their values when they
        /// are inserted.
        /// </summary>
        private Term_Tag selectedTermTag;
        private SemanticItem selectedSemantic;
        private Language selectedLanguage;
        /// <summary>
        /// WPF owner window from Init; the language selector is shown over it.
        /// </summary>
        private Window _owner;

        #endregion

        #endregion Private members

        // Public properties
        #region Public properties

        /// <summary>
        ///   This property gets the selected cluster
        /// </summary>
        public Term_Tag SelectedTermTag
        {
            get
            {
                return selectedTermTag;
            }
            // The setter also writes the description into the read-only text box, and the
            // validators check that text, so an empty box counts as no selection.
            set
            {
                selectedTermTag = value;
                if (selectedTermTag != null)
                {
                    termTagTextBox.Text = selectedTermTag.Description;
                }
                else
                {
                    termTagTextBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Nothing validates this value, so it may stay null; GetResultValue then shows
        /// NONE_CLUSTER for the row.
        /// </summary>
        public SemanticItem SelectedSemantic
        {
            get
            {
                return selectedSemantic;
            }
            set
            {
                selectedSemantic = value;
                if( selectedSemantic != null )
                {
                    semanticTextBox.Text = selectedSemantic.Name;
                }
                else
                {
                    semanticTextBox.Text = string.Empty;
                }
            }
        }


        /// <summary>
        /// Checked only through languageTextBox text by ValidateLanguageTextBox; null clears the
        /// box, and the next add then fails validation.
        /// </summary>
        public Language SelectedLanguage
        {
            get
            {
                return selectedLanguage;
            }
            set
            {
                selectedLanguage = value;
                if( selectedLanguage != null )
                {
                    languageTextBox.Text = selectedLanguage.WordLanguage;
                }
                else
                {
                    languageTextBox.Text = string.Empty;
                }
            }
        }

        #endregion Public properties

        // Constructor
        #region Public constructors

        /// <summary>
        ///   Constructor
        /// </summary>
        public AddDictionaryByFile()
        {
            // Must run before the lines below, because they reference controls the designer
            // creates.
            InitializeComponent();

            CanHideFilter = true;                                               // Sets that the control can hide the filter panel
            FilterControl = searchDictionaryGroupBox;                           // Sets the filter control
            MainControl = dictionaryListGroupBox;                               // Sets the main control

            dictionaryDataGridView.InitializeForKnowledgeManager(true);

            // Designer resources give each control an error string through errorProvider1; loading
            // those strings into localizedErrorMessages before clearing keeps them for the
            // validators' TryGetValue lookups while the icons disappear at startup.
            this.LoadLocalizedErrorMessagesForControlCollection(Controls);      // Loads theerror messages of the form to the messages collection		
            ClearErrorMessagesForControlCollection(Controls);                   // Clears the error messages		
        }

        #endregion Public constructors

        // Public methods
        #region Public methods

        /// <summary>
        ///   Initialization of the control
        /// </summary>
        /// <param name = "dataStore">Data store</param>
        public bool Init(DataStore dataStore, Window owner)
        {
            // The owner is stored even when base initialization fails; the rest of the setup runs
            // only on success.
            var initialized = base.Init(dataStore);
            _owner = owner;

            if (initialized)
            {
                // Each Init starts a new, empty table, so rows from an earlier Init are not
                // carried over.
                dictionaryDataTable = new DictionaryTagDataSet.DictionaryTagDataTable();
                // Read once: later the label text is overwritten with formatted counts, so reading
                // it a second time would lose the {0} placeholder.
                numDictionaryFormat = dictionaryNumberLabel.Text;
                dictionaryNumberLabel.Text = string.Format(numDictionaryFormat, dictionaryDataGridView.RowCount.ToCounterFormattedLabel());
                // Uses the property setters so the text boxes show these defaults right away.
                SelectedTermTag = dataStore.Engine.NounType;
                SelectedLanguage = dataStore.Engine.WorkingLanguage;
            }

            return initialized;
        }

        #endregion Public methods

        // Event Handlers
        #region Event handlers

        /// <summary>
        ///   Cell value needed (used to fill the data grid)
        /// </summary>
        /// <param name = "sender">Object sender</param>
        /// <param name = "e">Event arguments</param>
        private void termTagsDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Skips header cells (index -1), rows past the view's count and grid columns
                // without a DataPropertyName; the image column has none, so it gets its image from
                // the designer and nothing from here.
                if( e.ColumnIndex >= 0 && e.RowIndex >= 0 && (e.RowIndex < dictionaryDataView.Count) && !string.IsNullOrEmpty(dictionaryDataGridView.Columns[e.ColumnIndex].DataPropertyName) )
                {
                    // The grid column's DataPropertyName (for example "TermTag") must also name a
                    // column of the view's table, otherwise the cell is left without a value.
                    if( dictionaryDataView.Table.Columns[dictionaryDataGridView.Columns[e.ColumnIndex].DataPropertyName] != null )
                    {							
                        e.Value = GetResultValue(e.RowIndex, dictionaryDataView.Table.Columns[dictionaryDataGridView.Columns[e.ColumnIndex].DataPropertyName]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the cursor reset, so one failing cell does not stop the
                // grid from painting the rest.
                LogV15.GetInstance().WriteException(ex);
                Cursor = Cursors.Default;
            }
        }

        private void selectTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void cancelTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(false);
        }

        /// <summary>
        /// Focus (for example by Tab) and click both open the selector, so the read-only box always
        /// works as a picker.
        /// </summary>
        private void termTagTextBox_Enter(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void termTagTextBox_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void languageTextBox_Click(object sender, EventArgs e)
        {
            SelectLanguage(true);
        }

        private void languageTextBox_Enter(object sender, EventArgs e)
        {
            SelectLanguage(true);
        }

        private void selectLanguageButton_Click(object sender, EventArgs e)
        {
            SelectLanguage(true);
        }

        private void cancelLanguageButton_Click(object sender, EventArgs e)
        {
            SelectLanguage(false);
        }

        private void selectSemanticButton_Click(object sender, EventArgs e)
        {
            SelectSemantic(true);
        }

        private void cancelSemanticButton_Click(object sender, EventArgs e)
        {
            SelectSemantic(false);
        }

        private void semanticTextBox_Click(object sender, EventArgs e)
        {
            SelectSemantic(true);
        }

        private void semanticTextBox_Enter(object sender, EventArgs e)
        {
            SelectSemantic(true);
        }

        private void deleteDictionaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteDictionary();
        }

        private void browserFileDictionaryButton_Click(object sender, EventArgs e)
        {
            BrowserDictionary(true);
        }

        private void cancelBrowserDictionaryButton_Click(object sender, EventArgs e)
        {
            BrowserDictionary(false);
        }

        /// <summary>
        ///   Add dictionary to database Button click event
        /// </summary>
        /// <param name = "sender">Object sender</param>
        /// <param name = "e">Event arguments</param>
        private void addDictionaryToDataBaseButton_Click(object sender, EventArgs e)
        {
            var ok = true;
            string tempFile = null;

            try
            {
                Cursor = Cursors.WaitCursor;
                // In virtual mode Rows.Count follows the RowCount set by
                // LoadDictionaryDataGridView and DeleteDictionary, so zero means nothing was
                // queued.
                if( dictionaryDataGridView.Rows.Count > 0 )
                {
                    // Saves the dicitionaries into a temp File
                    SetStatusNeeded_Internal(Properties.Resources.PROCESS_DICTIONARIES);
                    // All rows of the table are submitted together; the call also reports the name
                    // of the temp file it wrote.
                    ok = AddDictionaryToKnowledgeBase(dictionaryDataTable, out tempFile);

                    SetStatusNeeded_Internal(Properties.Resources.Status_Ready);

                    // The question is asked only if the call succeeded and produced a file;
                    // Button2, which is No, is the default answer.
                    if( ok && tempFile != null && MessageBox.Show(Properties.Resources.PROCESS_FINISHED_ADD_DICTIONARY, Program.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes )
                    {
                        try
                        {
                            // Opening the file by path hands it to the shell's default program for
                            // that file type.
                            Process.Start(tempFile);
                        }
                        catch (Exception ex)
                        {
                            // A failure to open the file is only shown to the user; the submission
                            // itself has already finished.
                            MessageBox.Show(FindForm(), ex.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(FindForm(), Properties.Resources.NO_DICTIONARY, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Any other failure is logged, the cursor is reset and the message is shown to the
                // user.
                LogV15.GetInstance().WriteException(ex);
                ok = false;
                Cursor = Cursors.Default;
                MessageBox.Show(FindForm(), ex.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        ///   Add Dictionary Button Click
        /// </summary>
        /// <param name = "sender">Object sender</param>
        /// <param name = "e">Event arguments</param>
        private void addDictionaryButton_Click(object sender, EventArgs e)
        {
            var ok = true;

            try
            {
                // When validation fails, the error provider icons are the only feedback; the
                // message below appears only if an exception is thrown.
                if( ValidateElements() )
                {
                    LoadDictionaryDataGridView();
                }
            }
            catch (Exception ex)
            {
				LogV15.GetInstance().WriteException(ex);
                ok = false;
            }

            if( !ok )
            {
                MessageBox.Show(this, Properties.Resources.CANNOT_ADD_DICTIONARY_TO_LIST, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        ///   Sort Data Grid depending on column header mouse click
        /// </summary>
        /// <param name = "sender">Object sender</param>
        /// <param name = "e">Event arguments</param>
        private void dictionaryDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            SortDataGrid(e.ColumnIndex);
        }

        private void dictionariesContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Delete is enabled only when at least one row is selected; other menu items stay
            // enabled regardless.
            if (dictionaryDataGridView.SelectedRows != null && dictionaryDataGridView.SelectedRows.Count == 0)
            {
                deleteDictionaryToolStripMenuItem.Enabled = false;
            }

            if (dictionaryDataGridView.SelectedRows != null && dictionaryDataGridView.SelectedRows.Count > 0)
            {
                deleteDictionaryToolStripMenuItem.Enabled = true;
            }
        }

        private void dictionaryDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            dictionaryDataGridView.CheckRightClickWithSelection(e.Button, e.RowIndex, e.ColumnIndex);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dictionaryDataGridView.SelectAll();
        }

        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dictionaryDataGridView.ClearSelection();
        }

        private void copyRowDataToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dictionaryDataGridView.SelectedRows != null && dictionaryDataGridView.SelectedRows.Count > 0)
                {
                    // Copies the selected cells in the grid's own clipboard formats.
                    Clipboard.SetDataObject(dictionaryDataGridView.GetClipboardContent());
                }
            }
            catch (ExternalException ex)
            {
                // Only ExternalException, the type thrown when the clipboard can't be accessed, is
                // caught and logged here.
                LogV15.GetInstance().WriteException(ex);
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls the private Refresh below, which also updates the row counter.
            Refresh();
        }

        #endregion Event handlers

        // Internal methods
        #region Internal methods

        /// <summary>
        ///   Gets the result value from the column value.
        /// </summary>
        /// <param name = "tableRow">Table row</param>
        /// <param name = "column">Column</param>
        /// <returns>Value to show in case of null value of the column. </returns>
        private string GetResultValue(int tableRow, DataColumn column)
        {
            // Returns an empty string when the view is null, the column is null or the row index
            // is past the end of the view.
            var resultValue = string.Empty;

            if (dictionaryDataView != null && column != null && dictionaryDataView.Count > tableRow)
            {
                var theTable = (DictionaryTagDataSet.DictionaryTagDataTable)dictionaryDataView.Table;
                // tableRow is an index into the sorted view, not into the table, so the row shown
                // follows the current sort.
                var theRow = (DictionaryTagDataSet.DictionaryTagRow)dictionaryDataView[tableRow].Row;

                // Every cell request also recolors the row's background from its term tag's state,
                // so a state change shows on the next repaint.
                dictionaryDataGridView.ChangeBackGroundColor(tableRow, ((CMElement)theRow.TermTag).State.GetColorFromState());

                // Matching is by DataColumn reference against the typed table's columns, not by
                // column name.
                if (column == theTable.IdTagColumn)
                {
                    resultValue = theRow.IdTag.ToString();
                }
                else if (column == theTable.SemanticColumn)
                {
                    // Null fields show a localized placeholder from resources instead of an empty
                    // cell.
                    if (theRow.IsSemanticNull())
                    {
                        resultValue = Properties.Resources.NONE_CLUSTER;
                    }
                    else
                    {
                        // The semantic name is shown through GetFormattedSemantic, not as the raw
                        // stored name.
                        resultValue = theRow.Semantic.Name.GetFormattedSemantic();
                    }
                }
                else if (column == theTable.PathDirectoryColumn)
                {
                    if (theRow.IsPathDirectoryNull())
                    {
                        resultValue = Properties.Resources.NONE;
                    }
                    else
                    {
                        resultValue = theRow.PathDirectory.ToString();
                    }
                }
                else if (column == theTable.TermTagColumn)
                {
                    if (theRow.IsTermTagNull())
                    {
                        resultValue = Properties.Resources.NONE_TAG;
                    }
                    else
                    {
                        resultValue = theRow.TermTag.Description;
                    }
                }
                else if (column == theTable.LanguageColumn)
                {
                    if (theRow.IsLanguageNull())
                    {
                        resultValue = Properties.Resources.NONE_LANGUAGE;
                    }
                    else
                    {
                        resultValue = theRow.Language.WordLanguage;
                    }
                }
                else if (column == theTable.ForcedClusterColumn)
                {
                    // Gives bool.ToString() text, "True" or "False", with null counted as false.
                    if (theRow.IsForcedClusterNull())
                    {
                        resultValue = false.ToString();
                    }
                    else if (theRow.ForcedCluster == true)
                    {
                        resultValue = true.ToString();
                    }
                    else if (theRow.ForcedCluster == false)
                    {
                        resultValue = false.ToString();
                    }
                }
                else if (column == theTable.KeepFormatColumn)
                {
                    if (theRow.IsKeepFormatNull())
                    {
                        resultValue = false.ToString();
                    }
                    else if (theRow.KeepFormat == true)
                    {
                        resultValue = true.ToString();
                    }
                    else if (theRow.KeepFormat == false)
                    {
                        resultValue = false.ToString();
                    }
                }
            }

            return resultValue;
        }

        /// <summary>
        ///   Loads the dictionary ata grid view.
        /// </summary>
        private void LoadDictionaryDataGridView()
        {
            // Blocks duplicates: a row with the same path text and a term tag equal (==) to the
            // selected one. The same file with another tag is added; an exact duplicate is skipped
            // without a message, and the path box keeps its text.
            var existsExternalDictionaries = false;

            if (dictionaryDataTable != null && dictionaryDataTable.Count > 0)
            {
                existsExternalDictionaries = dictionaryDataTable.Rows.Cast<DictionaryTagDataSet.DictionaryTagRow>().Where(row => row.PathDirectory == dictionaryTextBox.Text && row.TermTag == selectedTermTag).ToList().Count > 0;
            }

            if(!existsExternalDictionaries)
            {
                // Sets the row count to zero before the table changes, so the grid asks for no
                // cells while the table and view are out of step.
                dictionaryDataGridView.RowCount = 0;

                if (string.IsNullOrEmpty(dictionarySortExpresion))
                {
                    dictionarySortExpresion = string.Empty;
                }

                // The new row takes the current selections and both check boxes' states as they
                // are now.
                dataStore.DictionaryTag.InsertDictionaryTagToDataTable(ref dictionaryDataTable, dictionaryTextBox.Text, selectedTermTag, selectedSemantic, selectedLanguage, forcedCheckBox.Checked, MantainFormatCheckBox.Checked);

                // The view is created once, with no row filter and only current rows; later adds
                // reuse it.
                if(dictionaryDataView == null)
                {
                    dictionaryDataView = new DataView(dictionaryDataTable, string.Empty, dictionarySortExpresion, DataViewRowState.CurrentRows);
                }
                
                // Setting RowCount from the view is what makes the virtual grid request each row's
                // cells again through CellValueNeeded.
                dictionaryDataGridView.RowCount = dictionaryDataView.Count;
                dictionaryDataGridView.LoadResults(ref dictionaryDataView, selectedTermTag, dictionarySortExpresion, ref termTag, "TermTag");
                Refresh();
                // Only the path is cleared, so the next file can be picked while term tag,
                // semantic, language and flags stay as they are.
                dictionaryTextBox.Clear();
            }
        }

        /// <summary>
        ///   Sorts the data grid.
        /// </summary>
        /// <param name = "columnIndex">Column to sort index</param>
        private void SortDataGrid(int columnIndex)
        {
            // Header clicks do nothing until the first add has created the view.
            if (dictionaryDataView != null)
            {
                dictionaryDataGridView.ColumnHeaderMouseClicked(columnIndex, ref dictionaryDataView, "TermTag", ref currentColumn, ref currentSort, this, ref resultSortExpresion, ref termTag);
            }
        }

        /// <summary>
        ///   Refreshes the controls depending on the status.
        /// </summary>
        private new void Refresh()
        {
            // Hides Control.Refresh with new, so only calls made through this class update the
            // counter; the base repaint runs first.
            base.Refresh();
            dictionaryNumberLabel.Text = string.Format(numDictionaryFormat, dictionaryDataGridView.RowCount.ToCounterFormattedLabel());
        }

        #region Validation

        /// <summary>
        ///   Validates dictionary TextBox
        /// </summary>
        /// <returns>True or false depending on the succes of the validation</returns>
        private bool ValidateDictionaryTextBox()
        {
            // Starts as an error so that an exception before the checks still makes the method
            // return false.
            var isError = true;

            try
            {
                // Three checks in order: the text is not empty, the file exists, and the path ends
                // with ".txt". EndsWith(string) is case-sensitive, so "words.TXT" is rejected.
                isError = dictionaryTextBox.Text.Length == 0;
                string errorMessage;

                if (isError)
                {
                    // If no message was stored for this box, the validation still fails, but no
                    // error icon is set.
                    if (localizedErrorMessages.TryGetValue(dictionaryTextBox, out errorMessage))
                    {
                        errorProvider1.SetError(dictionaryTextBox, errorMessage);
                    }
                }
                else
                {
                    isError = !File.Exists(dictionaryTextBox.Text);

                    if (isError)
                    {
                        errorProvider1.SetError(dictionaryTextBox, Properties.Resources.FILE_NOT_EXISTS);
                    }
                    else
                    {
                        isError = !dictionaryTextBox.Text.EndsWith(".txt");

                        if (isError)
                        {
                            errorProvider1.SetError(dictionaryTextBox, Properties.Resources.CANNOT_CORRECT_FILE);
                        }
                        else
                        {
                            // Clears any earlier error icon once the path passes all three checks.
                            errorProvider1.SetError(dictionaryTextBox, string.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                isError = true;
            }

            return !isError;
        }

        /// <summary>
        ///   Validates term tag TextBox
        /// </summary>
        /// <returns>True or false depending on the succes of the validation</returns>
        private bool ValidateTermTagTextBox()
        {
            var isError = true;

            try
            {
                // Checks the displayed text, not selectedTermTag; both are kept in step by the
                // SelectedTermTag setter.
                isError = termTagTextBox.Text.Length == 0;
                string errorMessage;

                if (isError)
                {
                    if (localizedErrorMessages.TryGetValue(termTagTextBox, out errorMessage))
                    {
                        errorProvider1.SetError(termTagTextBox, errorMessage);
                    }
                }
                else
                {
                    errorProvider1.SetError(termTagTextBox, string.Empty);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                isError = true;
            }

            return !isError;
        }

        /// <summary>
        ///   Validates language TextBox
        /// </summary>
        /// <returns>True or false depending on the succes of the validation</returns>
        private bool ValidateLanguageTextBox()
        {
            var isError = true;

            try
            {
                isError = languageTextBox.Text.Length == 0;
                string errorMessage;

                if (isError)
                {
                    if (localizedErrorMessages.TryGetValue(languageTextBox, out errorMessage))
                    {
                        errorProvider1.SetError(languageTextBox, errorMessage);
                    }
                }
                else
                {
                    errorProvider1.SetError(languageTextBox, string.Empty);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                isError = true;
            }

            return !isError;
        }

        /// <summary>
        ///   Validates all elements
        /// </summary>
        /// <returns>True or false depending on the succes of the validation</returns>
        public bool ValidateElements()
        {
            // && short-circuits, so checking stops at the first failure: with an empty path, the
            // term tag and language boxes are not checked and keep whatever error icon they had.
            var resultOk = true;

            // Validates Dictionary
            resultOk = resultOk && ValidateDictionaryTextBox();

            // Validates Cluster
            resultOk = resultOk && ValidateTermTagTextBox();

            // Validates Language
            resultOk = resultOk && ValidateLanguageTextBox();

            return resultOk;
        }

        #endregion Validation

        #region Database access

        /// <summary>
        ///   Adds the dictionary to knowledge base.
        /// </summary>
        /// <param name = "dictionaryDataTable">Dictionary data table to insert</param>
        /// <param name="tempFile">Name of te temp file created</param>
        /// <returns>True or false depending on the success of the operation</returns>
        private bool AddDictionaryToKnowledgeBase(DictionaryTagDataSet.DictionaryTagDataTable dictionaryDataTable, out string tempFile)
        {
            var ok = true;

            // Besides the table, whose rows recorded the check boxes at the time each was added,
            // the check boxes' current states are read again at submit time and passed as well.
            ok = dataStore.DictionaryTag.AddDictionariesToKnowledgeBase(dictionaryDataTable, out tempFile, Program.AssemblyTitle, forcedCheckBox.Checked, MantainFormatCheckBox.Checked);

            return ok;
        }

        #endregion Database access

        #region Other internal methods

        private void SelectTermTag(bool select)
        {
            try
            {
                if (select)
                {                                 
                    TermTagSelectionWindow dlg = new TermTagSelectionWindow();
                    dlg.Init(dataStore, false, false, false, false, false, false, true, false, null);

                    // This is a WPF dialog: ShowDialog returns a nullable bool, and only true
                    // updates the selection.
                    var result = dlg.ShowDialog();

                    if( result == true )
                    {
                        SelectedTermTag = dlg.Term_Tag;
                    }

                    // Releases the local reference to the closed dialog.
                    dlg = null;
                }
                else
                {
                    // The cancel path sets null, which also empties the text box through the
                    // property setter.
                    SelectedTermTag = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                Cursor = Cursors.Default;
                MessageBox.Show(this, Properties.Resources.CANNOT_SELECT_TERM_TAG, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The cursor is reset on every path, including after a successful selection.
                Cursor = Cursors.Default;
            }
        }

        private void SelectSemantic(bool select)
        {
            try
            {
                if( select )
                {
                    SelectSemanticWindow dlg = new SelectSemanticWindow();
                    // Here the semantic selector plays the same role as the term tag selector
                    // above, and the selection is kept only when ShowDialog returns true.
                    dlg.Init(dataStore, false, false, false, true, holdElement: true);

                    var result = dlg.ShowDialog();

                    if( result == true )
                    {
                        SelectedSemantic = dlg.Semantic;
                    }

                    dlg = null;
                }
                else
                {
                    SelectedSemantic = null;
                }
            }
            catch( Exception ex )
            {
                LogV15.GetInstance().WriteException(ex);
                Cursor = Cursors.Default;
                MessageBox.Show(this, Properties.Resources.CANNOT_SELECT_SEMANTIC, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void SelectLanguage(bool select)
        {
            try
            {
                if (select)
                {
                    // The working language is always offered; when Program.Imola is set, the pivot
                    // language is offered as well.
                    var languages = new List<Language>();
                    languages.Add(dataStore.Engine.WorkingLanguage);
                    if (Program.Imola)
                    {
                        languages.Add(dataStore.Engine.PivotLanguage);
                    }
                    var cancel = false;
                    List<Language> activeLanguages = null;
                    // The selector is shown over the owner window from Init; cancel is reported
                    // through the ref flag, and activeLanguages is not read afterwards.
                    Language language = FluentRibbonKnowledgeMANAGERMenu.ShowLanguageSelector(_owner, languages, ref cancel, ref activeLanguages);
                    // When the user cancels, the earlier language stays selected.
                    if (!cancel)
                    {
                        SelectedLanguage = language;
                    }
                }
                else
                {
                    SelectedLanguage = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                Cursor = Cursors.Default;
                MessageBox.Show(this, Properties.Resources.CANNOT_SELECT_LANGUAGE, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void BrowserDictionary(bool select )
        {
            try
            {
                if( select )
                {
                    // Opens the dialog with the current path filled in.
                    openFileDialog.FileName = dictionaryTextBox.Text;

                    // The box is updated only when the user confirms a file that is different from
                    // the current text.
                    if( openFileDialog.ShowDialog(this) == DialogResult.OK && !dictionaryTextBox.Text.Equals(openFileDialog.FileName) )
                    {
                        dictionaryTextBox.Text = openFileDialog.FileName;
                    }

                    openFileDialog.Dispose();
                }
                else
                {
                    // Setting Text to null leaves the text box empty, so a later add fails the
                    // empty-path check.
                    dictionaryTextBox.Text = null;
                }
            }
            catch( Exception ex )
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, Properties.Resources.CANNOT_SELECT_FILE, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void DeleteDictionary()
        {
            if (dictionaryDataView != null)
            {
                // Maps the selected grid rows to table rows through the view first, because
                // deleting while reading indices would shift the rows that are still unread.
                var rowsToDelete = dictionaryDataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => (DictionaryTagDataSet.DictionaryTagRow)dictionaryDataView[row.Index].Row).ToList();
                foreach (var theRow in rowsToDelete)
                {
                    dataStore.DictionaryTag.DeleteDictionaryTagToDataTable(ref dictionaryDataTable, theRow);
                }

                // Setting RowCount to zero and then to the new count makes the virtual grid drop
                // its old rows and ask for the remaining ones again.
                dictionaryDataGridView.RowCount = 0;
                dictionaryDataGridView.RowCount = dictionaryDataView.Count;

                // LoadResults runs only when some rows remain; when the list is empty, only the
                // counter is updated.
                if (dictionaryDataGridView.RowCount > 0)
                {
                    dictionaryDataGridView.LoadResults(ref dictionaryDataView, selectedTermTag, dictionarySortExpresion, ref termTag, "TermTag");
                }

                // Updates the counter label to the new row count.
                Refresh();
            }
        }

        #endregion Other internal methods

        #endregion Internal methods
    }
}
