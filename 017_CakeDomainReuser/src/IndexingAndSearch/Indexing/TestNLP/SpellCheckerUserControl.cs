/*
 * Spell-checks one word typed by the user and shows the result. The word goes through
 * dataStore.Indexer.SpellWord, and the control displays the word, the corrected output, a related
 * term and the candidate words grouped by distance. When SpellWord reports failure, the user is
 * asked whether to edit the active configuration; after a confirmed edit the check runs again.
 * Init must run before any handler fires, because both the check and the edit read dataStore.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.Indexer;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using System.Collections.Generic;
using System.Text;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.DomainReuser.Configuration.Configuration;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP {
    public partial class SpellCheckerUserControl : KnowledgeManagerBaseUserControl {
        /// <summary>
        /// Each candidate line has the form "distance - word", for example "2 - house".
        /// </summary>
        private const string ResultsFormat = "{0} - {1}";

        public SpellCheckerUserControl() {
            InitializeComponent();
            // The localized messages are loaded before the error icons are cleared, so the control
            // opens with no icons. ValidateTextBox can still find spellCheckerTextBox's message in
            // localizedErrorMessages later.
            this.LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            this.ClearErrorMessagesForControlCollection(this.Controls);
        }

        /// <summary>
        /// Hides the base Init with new and only forwards to it, returning the base result
        /// unchanged.
        /// </summary>
        public new bool Init(DataStore dataStore) {
            return base.Init(dataStore);
        }

        private void indexActiveConfigurationButton_Click(object sender, System.EventArgs e) {
            EditConfiguration();
        }

        /// <summary>
        /// Returns false without any message when there is no dataStore, no configuration or no
        /// AIs. Once the dialog closes with OK, isConfigurationEdited ends true even if
        /// ReCreateIndexer failed and showed its own error box.
        /// </summary>
        private bool EditConfiguration() {
            bool isConfigurationEdited = false;
            if (dataStore != null && dataStore.Configuration != null && engine.AIs.Values != null && engine.AIs.Values.Count > 0) {
                // Picks the AI whose InternalCode equals the current configuration's.
                // FirstOrDefault gives null when none matches, which leads to the
                // INDEXER_CONFIGURATION_NOT_SELECTED message.
                AI configurationCmElement = engine.AIs.Values.Cast<AI>().Where(ai => ai.InternalCode == dataStore.Configuration.InternalCode).FirstOrDefault();
                if (configurationCmElement != null) {
                    bool canceled = false;
                    try {
                        IndexerConfiguration indexerConfigurationToEdit = null;
                        if (dataStore.Configuration.InternalCode == configurationCmElement.InternalCode) {
                            indexerConfigurationToEdit = dataStore.Configuration;
                        }
                        else {
                            int outputValue;
                            indexerConfigurationToEdit = IndexerConfiguration.Load(engine, configurationCmElement.InternalCode, out outputValue);
                            string message = Extensions.DisplayLoadIndexerConfigurationErrorMessages(ConfigurationType.Indexer, outputValue);
                            if (!string.IsNullOrWhiteSpace(message)) {
                                MessageBox.Show(this, message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }

                        Configuration.Configuration.Indexer.IndexerConfigurationForm form;
                        // Retrieval configurations open RetrievalConfigurationForm. It can be
                        // stored in an IndexerConfigurationForm variable, so it derives from that
                        // form.
                        if (configurationCmElement.Type == ConfigurationType.Retrieval) {
                            form = new Configuration.Configuration.Retrieval.RetrievalConfigurationForm();
                        }
                        else {
                            form = new Configuration.Configuration.Indexer.IndexerConfigurationForm();
                        }
                        form.Init(dataStore, configurationCmElement, indexerConfigurationToEdit, null, false, true, false);
                        // The form found by FindForm owns the dialog, so the dialog stays modal to
                        // the window that holds this control.
                        if (form.ShowDialog(FindForm()) == DialogResult.OK) {
                            if (dataStore.Configuration.InternalCode == configurationCmElement.InternalCode) {
                                Cursor = Cursors.WaitCursor;
                                Exception ex;
                                // Rebuilds the indexer from the edited configuration. The cursor
                                // is reset right after this blocking call so the error boxes below
                                // don't show a wait cursor.
                                isConfigurationEdited = dataStore.ReCreateIndexer(out ex);
                                Cursor = Cursors.Default;
                                if (!isConfigurationEdited && ex != null) {
                                    // A DbException or any subclass gets the connection-problem
                                    // text. Every other exception gets the unknown-problem text.
                                    if (ex.GetType() == typeof(System.Data.Common.DbException) || ex.GetType().IsSubclassOf(typeof(System.Data.Common.DbException))) {
                                        MessageBox.Show(FindForm(), Resources.CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else {
                                        MessageBox.Show(FindForm(), Resources.CANNOT_RECREATE_INDEXER_UNKNOWN_PROBLEM_TRY_AGAIN, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            isConfigurationEdited = true;
                        }
                        else {
                            canceled = true;
                        }
                    }
                    catch (Exception ex) {
                        // Any exception is logged and counted as a failed edit. The finally block
                        // still restores the cursor if ReCreateIndexer throws while the wait
                        // cursor is set.
                        LogV15.GetInstance().WriteException(ex);
                        isConfigurationEdited = false;
                    }
                    finally {
                        Cursor = Cursors.Default;
                    }

                    // canceled separates a user cancel from a failure, so closing the dialog with
                    // Cancel shows no CANNOT_EDIT message.
                    if (!isConfigurationEdited && !canceled) {
                        MessageBox.Show(FindForm(), Resources.CANNOT_EDIT_INDEXER_CONFIGURATION, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else {
                    MessageBox.Show(FindForm(), Resources.INDEXER_CONFIGURATION_NOT_SELECTED, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return isConfigurationEdited;
        }

        private void spellCheckerTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            // Enter arrives as '\r', so pressing it runs the same check as the button.
            if (e.KeyChar == '\r') {
                SpellCheckerTest();
            }
        }

        private void spellCheckerButton_Click(object sender, EventArgs e) {
            SpellCheckerTest();
        }

        /// <summary>
        /// All result boxes are cleared first, so a failed or blank check never leaves the previous
        /// word's results on screen. SpellWord fills the four ref locals, and they are only read
        /// when it returns true.
        /// </summary>
        private void SpellCheckerTest() {
            Cursor = Cursors.WaitCursor;
            CleanSpellChecker();
            string outPut = null;
            SpellChecker.SpellInfo spellInfo = null;
            Term relatedTerm = null;
            CakeDictionary<int, SpellChecker.SpellInfo> resultsByDistance = null;

            if (ValidateTextBox()) {
                if (dataStore.Indexer.SpellWord(spellCheckerTextBox.Text, ref outPut, ref spellInfo, ref relatedTerm, ref resultsByDistance)) {
                    inputTextBox.Text = spellCheckerTextBox.Text;
                    outPutTextBox.Text = outPut;

                    if (relatedTerm != null) {
                        relatedTermTextBox.Text = relatedTerm.NormalizedName;
                    }
                    else {
                        relatedTermTextBox.Text = Resources.NO_RELATED_TERM_FOUND;
                    }

                    if (resultsByDistance != null && resultsByDistance.Count > 0) {
                        // Copying the candidates into a SortedList orders the lines by ascending
                        // distance. For example, keys 3 and 1 print the distance-1 words first.
                        // The source keys are unique, so Add cannot hit a duplicate.
                        SortedList<int, MixedValue<SpellChecker.SpellInfo>> spellCheckerResults = new SortedList<int, MixedValue<SpellChecker.SpellInfo>>();
                        foreach (KeyValuePair<int, MixedValue<SpellChecker.SpellInfo>> pair in resultsByDistance) {
                            spellCheckerResults.Add(pair.Key, pair.Value);
                        }


                        if (spellCheckerResults != null && resultsByDistance.Count > 0) {
                            StringBuilder sb = new StringBuilder();
                            foreach (KeyValuePair<int, MixedValue<SpellChecker.SpellInfo>> pair in spellCheckerResults) {
                                // A non-null Simple holds one word. Otherwise each word in
                                // MultipleCollection gets its own line with the same distance, so
                                // distance 1 holding "cat" and "bat" prints "1 - cat" and "1 -
                                // bat".
                                if (pair.Value.Simple != null) {
                                    sb.AppendLine(string.Format(ResultsFormat, pair.Key.ToString(), pair.Value.Simple.Word));
                                }
                                else {
                                    foreach (var spellWord in pair.Value.MultipleCollection) {
                                        sb.AppendLine(string.Format(ResultsFormat, pair.Key.ToString(), spellWord.Word));
                                    }
                                }
                            }
                            resultsByDistanceTextBox.Text = sb.ToString();
                        }
                    }
                    else {
                        resultsByDistanceTextBox.Text = Resources.NO_RESULTS_FOR_THIS_WORD;
                    }
                }
                else {
                    // Cancel ends the check. OK opens the configuration editor, and a true result
                    // re-enters SpellCheckerTest. This repeats for as long as SpellWord keeps
                    // failing and the user keeps confirming successful edits.
                    if (MessageBox.Show(Resources.SPELL_CHECKER_NOT_ACTIVATED, Program.AssemblyTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                        if (EditConfiguration()) {
                            SpellCheckerTest();
                        }
                    }
                }
            }

            // Also reached after a recursive retry, which has already reset the cursor itself.
            Cursor = Cursors.Default;
        }

        private bool ValidateTextBox() {
            bool validated = false;
            // Here validated means the text is empty or whitespace. The method returns its
            // inverse, so true means there is a word to check.
            validated = string.IsNullOrWhiteSpace(spellCheckerTextBox.Text);
            if (validated) {
                string message = null;
                // The error icon only appears if a localized message was registered for this text
                // box.
                if (localizedErrorMessages.TryGetValue(spellCheckerTextBox, out message)) {
                    errorProvider1.SetError(spellCheckerTextBox, message);
                }
            }
            else {
                // Setting an empty string removes the error icon from the text box.
                errorProvider1.SetError(spellCheckerTextBox, string.Empty);
            }
            return !validated;
        }

        /// <summary>
        /// Only the four result boxes are cleared. The word typed in spellCheckerTextBox is kept,
        /// so the user can edit it and check it again.
        /// </summary>
        private void CleanSpellChecker() {
            inputTextBox.Text = string.Empty;
            outPutTextBox.Text = string.Empty;
            relatedTermTextBox.Text = string.Empty;
            resultsByDistanceTextBox.Text = string.Empty;
        }
    }
}
