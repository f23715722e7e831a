/*
 * Lets a user pick a term and type a text, then shows how phrase identification handles both: a
 * log of how the dictionary entry for the term was built, and a token-by-token log for the text.
 * Init must run first, because every other method uses the dataStore inherited from the base
 * control. The selected term is saved to the application settings and reloaded by Init. InitCheck
 * rebuilds the phrase identificator only when the term object changes, then always runs
 * identification. GetVerboseSBFromModel formats both logs.
 */
using System;
using System.Text;
using System.Windows.Forms;
//
using Cake.DomainReuser.BLL;
//for shortcut to Resources 
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Indexer.PhraseIdentificator;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using LogV15 = Cake.Utilities.LogV15;
//for shortcut to Settings
using Settings = Cake.DomainReuser.Properties.Settings;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.PhraseIdentificator
{
    public partial class PhraseIdentificatorTesterUserControl : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// Term the phrase identificator was last rebuilt for; InitCheck compares it with
        /// SelectedTerm to skip a rebuild when nothing changed.
        /// </summary>
        Term lastTermForCreationDebug;

        public PhraseIdentificatorTesterUserControl()
        {
            InitializeComponent();
        }

        Term _selectedTerm;

        /// <summary>
        /// Term on TXT box and savedSettings for selected term
        /// </summary>
        Term SelectedTerm
        {
            get
            {
                return _selectedTerm;
            }

            // Each assignment also persists the term's InternalCode, or 0 for null, and saves the
            // settings at once, so the choice survives a restart; this includes the assignment
            // made by LoadTerm.
            set
            {
                _selectedTerm = value;
                if (value != null)
                {
                    termTextBox.Text = value.NormalizedNameFormat;
                }
                else
                {
                    termTextBox.Text = String.Empty;
                }

                if (value != null)
                {
                    Settings.Default.PhraseIdentificatorTermId = value.InternalCode;
                }
                else
                {
                    // Zero means no term, because LoadTerm only loads codes greater than 0.
                    Settings.Default.PhraseIdentificatorTermId = 0;
                }
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Init for form. Requires dataStore 
        /// and text to check.
        /// </summary>
        /// <param name="dataStore"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public bool Init(DataStore dataStore, String text)
        {
            // The rest of the setup runs only if the base Init succeeds, since LoadTerm needs its
            // dataStore; the base result is returned unchanged.
            bool result = base.Init(dataStore);
            if (result)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    textTextBox.Text = text;
                    LoadTerm();
                }
                catch (Exception ex)
                {
                    //If not, may be a crash, with no output to know what happened, or in a debug window on a dispatcher event
                    LogV15.GetInstance().WriteException(ex);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            return result;
        }

        #region Events for GUI

        private void termTextBox_Click(object sender, EventArgs e)
        {
            SelectTerm();
        }

        private void termSelectButton_Click(object sender, EventArgs e)
        {
            SelectTerm();
        }

        private void termCancelButton_Click(object sender, EventArgs e)
        {
            SelectedTerm = null;
        }

        private void checkButton_Click(object sender, EventArgs e)
        {
            InitCheck();
        }

        #endregion

        /// <summary>
        /// Loads the term stored in the settings, if any
        /// </summary>
        private void LoadTerm()
        {
            // A missing or cleared term, stored as 0, leaves SelectedTerm null.
            if (Settings.Default.PhraseIdentificatorTermId > 0)
            {
                SelectedTerm = dataStore.Engine.TermFromCode(Settings.Default.PhraseIdentificatorTermId);
            }
        }

        /// <summary>
        /// Shows the term selection dialog and keeps the chosen term
        /// </summary>
        private void SelectTerm()
        {
            // The wait cursor only covers building the dialog; it is reset before ShowDialog so
            // the cursor is normal while the user chooses.
            this.Cursor = Cursors.WaitCursor;
            KnowledgeManager.PL.Terminology.SelectTerm selectTermForm = new KnowledgeManager.PL.Terminology.SelectTerm();
            selectTermForm.Init(dataStore, null, null, false, false, false, false, false, null, false, false, null, false);
            this.Cursor = Cursors.Default;
            // Cancelling the dialog keeps the current term.
            if (selectTermForm.ShowDialog() == DialogResult.OK)
            {
                SelectedTerm = selectTermForm.Term;
            }
        }

        /// <summary>
        /// Checks if the Term Selected is Different, recreating the phrase identificator. Then, performs identification
        /// over the selected text
        /// </summary>
        private void InitCheck()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                resultsTextBox.Text = String.Empty;

                #region recalculation of phrase ident if the user has changed something or its the first time
                // Uses reference equality, so a term object fetched again is treated as a change
                // even if it has the same code. With no term selected, no rebuild happens and
                // identification below still runs on whatever identificator the indexer already
                // holds.
                if (!Object.ReferenceEquals(lastTermForCreationDebug, SelectedTerm) && SelectedTerm != null)
                {
                    termResultsTextBox.Text = String.Empty;
                    dataStore.Indexer.ReCreatePhraseIdentificator(SelectedTerm);
                    lastTermForCreationDebug = SelectedTerm;

                    // Read right after the rebuild, because this property holds the log of the
                    // most recent dictionary construction.
                    var verboseForTermCreating = dataStore.Indexer.VerboseForTerm_LastDictionaryConstruction;

                    //writing creation results for selected term
                    StringBuilder sbResultCreatingDictionary = GetVerboseSBFromModel(verboseForTermCreating, true);
                    termResultsTextBox.Text = sbResultCreatingDictionary.ToString();

                }
                #endregion

                #region performing phrase idenfication

                //performing identification tests
                var verboseModel = dataStore.Indexer.PerformPhraseIdentificationForVerbose(textTextBox.Text);

                //writing text identification results
                StringBuilder sbResultText = GetVerboseSBFromModel(verboseModel, false);
                resultsTextBox.Text = sbResultText.ToString();
                #endregion
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                GenericLog.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Get a stringbuilder complete with values for an entire verbose model, used for outputting results for
        /// dictionary creation phases and also for text identification phases
        /// </summary>
        /// <param name="verboseModel"></param>
        /// <param name="creatingDict"></param>
        /// <returns></returns>
        private StringBuilder GetVerboseSBFromModel(PhraseIdentificatorVerboseModel verboseModel, Boolean creatingDict)
        {
            // Returns an empty builder when the model is null, has null Items or has no items,
            // which leaves the target text box blank.
            StringBuilder sb = new StringBuilder();
            if (verboseModel != null && verboseModel.Items != null && verboseModel.Items.Count > 0)
            {
                // Token numbering starts at 1, so the third item is printed as "Token 3".
                int count = 1;
                foreach (var item in verboseModel.Items)
                {
                    sb.AppendLine("################################");
                    sb.AppendLine(String.Format("Token {0}: '{1}'", count, (item.IncomingText)));
                    sb.AppendLine("################################");
                    // The case-insensitive compare prints the after-accents line only when accent
                    // handling changed more than letter case: "Café" becoming "cafe" is printed,
                    // "Cafe" becoming "cafe" is not.
                    if (String.Compare(item.IncomingText, item.IncomingTextAfterCheckingAccents, true) != 0)
                        sb.AppendLine(String.Format(Resources.PHRASEID_VERBOSE_TOKEN_AFTER_ACCENTS_FORMAT, item.IncomingTextAfterCheckingAccents));
                    sb.AppendLine();
                    if (item.NormalizedCandidates != null && item.NormalizedCandidates.Count > 0)
                    {
                        sb.AppendLine(String.Format(Resources.PHRASEID_VERBOSE_NORMALIZATION_CANDIDATES_FORMAT, String.Join(", ", item.NormalizedCandidates)));
                    }
                    sb.AppendLine(String.Format(Resources.PHRASEID_VERBOSE_TOKEN_AFTER_NORMALIZATION_FORMAT,
                        item.NormalizedText));
                    sb.AppendLine();



                    // With creatingDict false, each token shows the chain looked up in the
                    // dictionary and whether it was found, plus the stop-word check when it was
                    // not found and stop words are accepted; with true, each shows why a token was
                    // skipped and the final dictionary entry for the term.
                    if (!creatingDict)
                    {
                        sb.AppendLine(String.Format(Resources.PHRASEID_VERBOSE_CHAIN_TO_CHECK_FORMAT,
                            item.ChainToCheckInDictionary, BooleanToString(item.FoundInDictionary)));
                        if (!item.FoundInDictionary && item.AcceptStopWords)
                            sb.AppendLine(String.Format(Resources.PHRASEID_VERBOSE_CHECKING_STOPWORDS_FORMAT,
                                item.ValidInputInfoToIgnore));

                        sb.AppendLine();
                    }
                    else
                    {
                        if (item.Term_SkippedTokenBecauseOfStopWord)
                            sb.AppendLine(item.Term_SkippedTokenBecauseOfStopWordInfo);
                        if (!String.IsNullOrWhiteSpace(item.Term_FinalDictionaryEntry))
                            sb.AppendLine(String.Format(Resources.PHRASEID_VERBOSE_FINAL_DICT_ENTRY_FOR_TERM_FORMAT, item.Term_FinalDictionaryEntry));
                        sb.AppendLine();
                    }

                    count++;
                }

            }
            return sb;
        }

        /// <summary>
        /// Returns the localized True or False text from the resources for the verbose output.
        /// </summary>
        private string BooleanToString(bool value)
        {
            string result = String.Empty;
            if (value)
            {
                result = Resources.True;
            }
            else
            {
                result = Resources.False;
            }
            return result;
        }
    }
}
