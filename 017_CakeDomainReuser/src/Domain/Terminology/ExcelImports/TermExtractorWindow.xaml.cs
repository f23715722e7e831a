/*
 * Imports the rows of one Excel sheet as terms: the user maps sheet columns, or fixed values
 * picked in selection windows, to term fields, and confirming the dialog walks every row to create
 * or update a term. Init must run first, since it stores the data store and engine, binds every
 * dialog command and builds one column-mapping control per extra language. Most select handlers
 * share CallListColumnsFromExcel, which puts a chosen column name into the view model. Ok then
 * runs LoadTerms, which for each row resolves the tag, the existing term and the cluster, writes
 * the term through DS.Vocabulary, and then calls ProcessTranslations and ProcessProperties.
 * Per-term errors collect in the errors dictionary and the add and update counts in two counters,
 * all read back through public properties after the dialog closes.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.TermTags.TermTagSelection;
using KnowledgeManager.PL.Terminology;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Privara.Windows.MVVM.Commands;

namespace Cake.DomainReuser.Domain.Terminology.ExcelImports
{
    /// <summary>
    /// Lógica de interacción para TermExtractorWindow.xaml
    /// </summary>
    public partial class TermExtractorWindow : Window
    {
        #region Atributos
        /// <summary>
        /// Taken from the data store in Init; LoadTerms uses it for every name lookup of terms,
        /// tags and clusters.
        /// </summary>
        CAKEEngine engine;
        DataStore DS;
        /// <summary>
        /// Tag given to imported terms. In fixed mode SetTermTag sets it once; when the tag comes
        /// from a column, LoadTerms overwrites it on every row, and a null value makes that row
        /// skip term handling.
        /// </summary>
        Term_Tag termTagSelected;
        /// <summary>
        /// Cluster picked in the selector in fixed (non-column) mode; while it is set and
        /// IsExcelColumn is false, every row gets this cluster instead of one looked up by name.
        /// </summary>
        SemanticItem myCluster;
        /// <summary>
        /// Counters behind TermsAdded and TermsUpdated; nothing in this class resets them, so they
        /// only grow.
        /// </summary>
        int MyTermsAdded;
        int MyTermsUpdated;

        /// <summary>
        /// Errors keyed by the trimmed term text. Every add is guarded by ContainsKey, so only the
        /// first error seen for a given term string is kept, and LoadTerms clears the dictionary
        /// before it starts.
        /// </summary>
        Dictionary<string, string> errors = new Dictionary<string, string>();
        /// <summary>
        /// Languages passed to Init; ProcessLanguages builds one mapping control for each of them
        /// except the working language.
        /// </summary>
        private List<Language> myLanguages;
        #endregion
        public TermExtractorWindow()
        {
            // Only builds the XAML tree; DS, engine and all commands stay unset until Init is
            // called, so Init must run before the dialog is shown.
            InitializeComponent();
        }

        /// <summary>
        /// Number of rows that passed validation as new terms and went through CreateOrUpdateTerm.
        /// </summary>
        public int TermsAdded
        {
            get
            {
                return MyTermsAdded;
            }
        }

        /// <summary>
        /// Counts an update only when CreateOrUpdateTerm returns alreadyFoundThisHiddenFacet as
        /// true, so existing terms that were updated without that flag are not included.
        /// </summary>
        public int TermsUpdated
        {
            get
            {
                return MyTermsUpdated;
            }
        }

        /// <summary>
        /// Builds a new table from the errors dictionary on every read, so reading it before the
        /// import finishes gives the errors gathered so far.
        /// </summary>
        public System.Data.DataTable errorsAsDataTable
        {
            get
            {
                return GetErrors();

            }
        }

        /// <summary>
        /// Wires the dialog to the data store and applies the mode defaults. The engine is read
        /// from _ds, so _ds must not be null; defaultTermTag is optional and, when given,
        /// preselects the fixed tag.
        /// </summary>
        public void Init(DataStore _ds, List<Language> languages, Term_Tag defaultTermTag)
        {
            engine = _ds.Engine;
            DS = _ds;
            myLanguages = languages;
            // The view model gets the same data store that LoadTerms writes into.
            ViewModel.dataStore = DS;

            //Select file
            ViewModel.SelectFileCommand = new DelegateCommand<object>(param => SearchExcelFile());
            ViewModel.ClearFileCommand = new DelegateCommand<object>(param => ClearExcelFile());
           
            //Select Term
            ViewModel.SelectTermCommand = new DelegateCommand<object>(param => SearchTermFile());
            ViewModel.ClearTermCommand = new DelegateCommand<object>(param => ClearTermFile());

            //Select TextScopeNote
            ViewModel.SelectScopeNoteCommand = new DelegateCommand<object>(param => SearchScopeNoteFile());
            ViewModel.ClearScopeNoteCommand = new DelegateCommand<object>(param => ClearScopeNoteFile());

            //Select Term_Tag
            ViewModel.SelectTermTagCommand = new DelegateCommand<object>(param => SearchTermTagFile());
            ViewModel.ClearTermTagCommand = new DelegateCommand<object>(param => ClearTermTagFile());

            //Select Cluster
            ViewModel.SelectClusterCommand = new DelegateCommand<object>(param => SearchClusterFile());
            ViewModel.ClearClusterCommand = new DelegateCommand<object>(param => ClearClusterFile());

            //Select HistoryNote
            ViewModel.SelectHistoryNoteCommand = new DelegateCommand<object>(param => SearchHistoryNoteFile());
            ViewModel.ClearHistoryNoteCommand = new DelegateCommand<object>(param => ClearHistoryNoteFile());

            //Select Source
            ViewModel.SelectSourceCommand = new DelegateCommand<object>(param => SearchSourceFile());
            ViewModel.ClearSourceCommand = new DelegateCommand<object>(param => ClearSourceFile());
            #region Acc fields

            //SelectClassificationCode
            ViewModel.SelectClassificationCodeCommand = new DelegateCommand<object>(param => SearchClassificationCodeFile());
            ViewModel.ClearClassificationCodeCommand = new DelegateCommand<object>(param => ClearClassificationCodeFile());

            // The KeyNote pair fills DocumentumCode, which Ralsaren mode uses first when looking
            // up an existing term by code.
            ViewModel.SelectKeyNoteCommand = new DelegateCommand<object>(param => SearchKeyCommand());
            ViewModel.ClearKeyNoteCommand = new DelegateCommand<object>(param => ClearKeyCommand());

            ViewModel.SelectAliasCommand = new DelegateCommand<object>(param => SearchAliasCommand());
            ViewModel.ClearAliasCommand = new DelegateCommand<object>(param => ClearAliasCommand());

            ViewModel.SelectShpCodeCommand = new DelegateCommand<object>(param => SearchShpCodeCommand());
            ViewModel.ClearShpCodeCommand = new DelegateCommand<object>(param => ClearShpCodeCommand());
            #endregion
            
            // OK validates and imports; Cancel closes with a false DialogResult and imports
            // nothing.
            ViewModel.OKCommand = new DelegateCommand<object>(param => Ok());
            ViewModel.CancelCommand = new DelegateCommand<object>(param => Cancel());

            // Translation1 to Translation3 hold column names whose cell values are passed straight
            // to CreateOrUpdateTerm; they are separate from the per-language controls handled by
            // ProcessTranslations.
            ViewModel.SelectTranslation1Command = new DelegateCommand<object>(param => SelectTranslation1());
            ViewModel.SelectTranslation2Command = new DelegateCommand<object>(param => SelectTranslation2());
            ViewModel.SelectTranslation3Command = new DelegateCommand<object>(param => SelectTranslation3());

            ViewModel.ClearTranslation1Command = new DelegateCommand<object>(param => ClearTranslation1());
            ViewModel.ClearTranslation2Command = new DelegateCommand<object>(param => ClearTranslation2());
            ViewModel.ClearTranslation3Command = new DelegateCommand<object>(param => ClearTranslation3());
            
            // When the view model reports new Excel information, the language controls are
            // re-initialised with the current column list so their column choices match the loaded
            // sheet.
            ViewModel.ExcelInformationUpdated += UpdateExcelSource;
            
            // Key, initial value, final value and measurement unit are the inputs of
            // ProcessProperties, which turns them into metaproperties on the term's property
            // artifact.
            ViewModel.SelectKeyCommand = new DelegateCommand<object>(param => SelectKeyPropertyCommand());
            ViewModel.ClearKeyCommand = new DelegateCommand<object>(param => ClearKeyPropertyCommand());

            ViewModel.SelectedValueInitialCommand = new DelegateCommand<object>(param => SelectPropertyInitialValue());
            ViewModel.ClearValueInitialCommand = new DelegateCommand<object>(param => ClearPropertyInitialValue());

            ViewModel.SelectedValueEndCommand = new DelegateCommand<object>(param => SelectEndPropertyValue());
            ViewModel.ClearSelectedValueEndCommand = new DelegateCommand<object>(param => ClearEndPropertyValue());

            ViewModel.SelectedValueMessurementUnitCommand = new DelegateCommand<object>(param => SelectMessurementUnitValue());
            ViewModel.ClearSelectedValueMessurementUnitCommand = new DelegateCommand<object>(param => ClearMessurementUnitValue());

            // Property mapping is hidden in Ralsaren mode; ProcessProperties still runs but does
            // nothing when Key is blank.
            ViewModel.ShowProperties = !CAKEEngine.IsRalsaren;

            // LoadTerms has no branch for option 2. When none of options 1, 3 and 4 is set, a row
            // whose cluster name is not found is imported with no cluster.
            ViewModel.NoClusterAdvanced_2_CreateTerm = true;
            ViewModel.SelectParentClusterCommand = new DelegateCommand<object>(param => SearchParentCluster());
            ViewModel.ClearParentClusterCommand = new DelegateCommand<object>(param => ClearParentCluster());

            // SetTermTag reads DescriptionFormat from its argument, so it is called only with a
            // real tag.
            if (defaultTermTag != null)
            {
                SetTermTag(defaultTermTag);
            }

            // Ralsaren defaults Excel priority off and asks for confirmation in Ok when priority
            // is on without a Documentum code column; other modes default it on.
            if (Program.Ralsaren == true)
            {
                // In Ralsaren mode the languages area is given a fixed height and the
                // Ralsaren-only section is shown.
                scrollPanelLanguages.Height = 140;
                Ralsaren.Visibility = Visibility.Visible;

                ViewModel.HasExcelPriority = false;
            }
            else
            {
                Ralsaren.Visibility = Visibility.Collapsed;

                ViewModel.HasExcelPriority = true;
            }

            // Runs last, after the mode settings, so the language controls are built only once DS
            // is set.
            ProcessLanguages();
        }
        #region Select and Clear S/R/L Files For MetaProperty Structure
        /// <summary>
        /// The measurement unit comes from one of two sources. With IsFixedMessurementUnit set it
        /// is a column name picked from the sheet, and ProcessProperties reads the unit from that
        /// column on each row. Otherwise it is the normalized name of a term chosen from the
        /// measurement-unit tag, and that text is used as the unit for every row.
        /// </summary>
        private void SelectMessurementUnitValue()
        {
            if (!ViewModel.IsFixedMessurementUnit)
            {
                SelectTermsWindow selectWindow = new SelectTermsWindow();
                selectWindow.InitWithTermTag(DS, DS.Engine.MeasurementUnitType);

                if (selectWindow.ShowDialog() == true)
                {
                    // A confirmed dialog with no selected term leaves the unit null rather than
                    // empty.
                    ViewModel.MessurementUnit = selectWindow.SelectedTerm?.NormalizedName;
                }
            }
            else
            {
                ViewModel.MessurementUnit = CallListColumnsFromExcel();
                ViewModel.MessurementUnitCache2 = ViewModel.MessurementUnit;
            }
        }
        /// <summary>
        /// Clears the shown value and the cache that belongs to the current mode.
        /// </summary>
        private void ClearMessurementUnitValue()
        {
            ViewModel.MessurementUnit = string.Empty;

            if (ViewModel.IsFixedMessurementUnit)
                ViewModel.MessurementUnitCache = string.Empty;
            else
                ViewModel.MessurementUnitCache2 = string.Empty;
        }
        /// <summary>
        /// Does nothing unless IsFixedExcelColumnKey is set; outside that mode ProcessProperties
        /// uses ViewModel.Key itself as the key text for every row.
        /// </summary>
        private void SelectKeyPropertyCommand()
        {
            if (ViewModel.IsFixedExcelColumnKey)
            {
                ViewModel.Key = CallListColumnsFromExcel();
                ViewModel.KeyCache1 = ViewModel.Key;
            }
        }
        /// <summary>
        /// Clears the key and the cache of the active mode: KeyCache1 for the column mode,
        /// KeyCache2 otherwise.
        /// </summary>
        private void ClearKeyPropertyCommand()
        {
            ViewModel.Key = string.Empty;

            if (ViewModel.IsFixedExcelColumnKey)
                ViewModel.KeyCache1 = string.Empty;
            else
                ViewModel.KeyCache2 = string.Empty;

        }
        /// <summary>
        /// Initial and final values are always column names; ProcessProperties reads both from each
        /// row and needs at least one of them mapped.
        /// </summary>
        private void SelectPropertyInitialValue()
        {
            ViewModel.InitialValue = CallListColumnsFromExcel();
        }
        private void ClearPropertyInitialValue()
        {
            ViewModel.InitialValue = string.Empty;
        }
        private void SelectEndPropertyValue()
        {
            ViewModel.FinalValue = CallListColumnsFromExcel();
        }
        private void ClearEndPropertyValue()
        {
            ViewModel.FinalValue = string.Empty;
        }
        /// <summary>
        /// Handler for ExcelInformationUpdated; it reloads the column lists of the language
        /// controls.
        /// </summary>
        private void UpdateExcelSource(object sender, RoutedEventArgs e)
        {
            RefreshLanguagesUserControls();
        }
        #endregion
        #region Languages
        /// <summary>
        /// Adds one mapping control per language, skipping the working language because the term
        /// column already holds that language. If the engine has no working language, every
        /// language gets a control. With no controls the scroll area is hidden; otherwise the
        /// controls get the current column list. A null or empty language list leaves the panel
        /// untouched.
        /// </summary>
        private void ProcessLanguages()
        {
            if (myLanguages != null && myLanguages.Count > 0)
            {
                foreach (var language in myLanguages)
                {
                    // Example: with languages en, es and fr and working language es, controls are
                    // created for en and fr only.
                    if (DS.Engine.WorkingLanguage != null && language.InternalCode != DS.Engine.WorkingLanguage.InternalCode || DS.Engine.WorkingLanguage == null)
                    {
                        LanguageExcelConfigurationUserControl languageExcelConfigurationUserControl =
                            new LanguageExcelConfigurationUserControl();
                        languageExcelConfigurationUserControl.labelTranslation = language.Name;
                        languageExcelConfigurationUserControl.LanguageCode = language.InternalCode;
                        LanguagesPanel.Children.Add(languageExcelConfigurationUserControl);
                    }
                }
                if (LanguagesPanel.Children.Count == 0)
                {
                    scrollPanelLanguages.Visibility = Visibility.Collapsed;
                }
                else
                {
                    RefreshLanguagesUserControls();
                }
            }
        }
        /// <summary>
        /// Clearing a translation mapping makes LoadTerms pass an empty string in that slot.
        /// </summary>
        private void ClearTranslation3()
        {
            ViewModel.Translation3 = string.Empty;
        }

        private void ClearTranslation2()
        {
            ViewModel.Translation2 = string.Empty;
        }

        private void ClearTranslation1()
        {
            ViewModel.Translation1 = string.Empty;
        }

        /// <summary>
        /// The picked column name is read for every row in LoadTerms; a cancelled pick returns an
        /// empty string and so clears the mapping.
        /// </summary>
        private void SelectTranslation3()
        {
            ViewModel.Translation3 = CallListColumnsFromExcel();
        }

        private void SelectTranslation2()
        {
            ViewModel.Translation2 = CallListColumnsFromExcel();
        }

        private void SelectTranslation1()
        {
            ViewModel.Translation1 = CallListColumnsFromExcel();
        }
        #endregion Langs

        #region Select and Clear Files
        /// <summary>
        /// DocumentumShp names the column that Ralsaren mode uses as its second lookup key, tried
        /// only when the row has no DocumentumCode.
        /// </summary>
        private void ClearShpCodeCommand()
        {
            ViewModel.DocumentumShp = string.Empty;
        }

        private void SearchShpCodeCommand()
        {
            ViewModel.DocumentumShp = CallListColumnsFromExcel();
        }

        /// <summary>
        /// The alias column value is passed to ValidateTerm and CreateOrUpdateTerm but is not used
        /// to find terms.
        /// </summary>
        private void ClearAliasCommand()
        {
            ViewModel.DocumentumAlias = string.Empty;
        }

        private void SearchAliasCommand()
        {
            ViewModel.DocumentumAlias = CallListColumnsFromExcel();
        }

        /// <summary>
        /// Clears DocumentumCode, not the property key; the property key is cleared by
        /// ClearKeyPropertyCommand.
        /// </summary>
        private void ClearKeyCommand()
        {
            ViewModel.DocumentumCode = string.Empty;
        }

        /// <summary>
        /// Ok checks this mapping in Ralsaren mode and asks for confirmation when it is blank while
        /// Excel priority is on.
        /// </summary>
        private void SearchKeyCommand()
        {
            ViewModel.DocumentumCode = CallListColumnsFromExcel();
        }

        private void ClearClassificationCodeFile()
        {
            ViewModel.ClassificationCode = string.Empty;
        }

        /// <summary>
        /// The value read from this column is held in the createdBy variable in LoadTerms and
        /// passed in that position to CreateOrUpdateTerm.
        /// </summary>
        private void SearchClassificationCodeFile()
        {
            ViewModel.ClassificationCode = CallListColumnsFromExcel();
        }

        private void ClearSourceFile()
        {
            ViewModel.Source = string.Empty;
        }

        /// <summary>
        /// The source column value is passed to CreateOrUpdateTerm for each row, or an empty string
        /// when the column is unmapped or missing.
        /// </summary>
        private void SearchSourceFile()
        {
            ViewModel.Source = CallListColumnsFromExcel();
        }

        private void ClearHistoryNoteFile()
        {
            ViewModel.HistoryNote = string.Empty;
        }

        /// <summary>
        /// The history note column value is read per row like the other optional fields.
        /// </summary>
        private void SearchHistoryNoteFile()
        {
            ViewModel.HistoryNote = CallListColumnsFromExcel();
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog; the counters and errors stay empty because
        /// LoadTerms has not run.
        /// </summary>
        private void Cancel()
        {
            DialogResult = false;
        }

        /// <summary>
        /// Nothing happens unless the view model validates. LoadTerms runs synchronously before
        /// DialogResult closes the dialog, so the counters and the error table are complete when
        /// ShowDialog returns to the caller.
        /// </summary>
        private void Ok()
        {
            string cadenaMensaje = string.Empty;

            if (ViewModel.IsValid())
            {
                bool goOn = true;

                // The question appears only in Ralsaren mode, with Excel priority on and no
                // DocumentumCode column mapped; choosing Cancel returns to the dialog with nothing
                // imported.
                if (Program.Ralsaren && ViewModel.HasExcelPriority && string.IsNullOrWhiteSpace(ViewModel.DocumentumCode))
                {
                    var result = MessageBox.Show(Window.GetWindow(this), Properties.Resources.EXCEL_IMPORT_ACC_CHECK_QUESTION, Program.AssemblyTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.Cancel)
                    {
                        goOn = false;
                    }
                }

                if (goOn)
                {
                    LoadTerms();
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Inserta un término en el diccionario
        /// </summary>
        /// <param name="workingDataStore"></param>
        /// <param name="text"></param>
        /// <param name="_OriginalTerm"></param>
        /// <param name="_TranslationLanguage"></param>
        /// <returns></returns>
        internal Term AddNewTermNoGUI(DataStore workingDataStore, string text, Term _OriginalTerm, Language _TranslationLanguage)
        {
            // Creates, without any prompt, a term for a translation text in the given language.
            // Null store or blank text returns null. If ValidateTerm passes, the text is inserted
            // with the engine's noun tag. If validation fails, the method returns an existing term
            // of the original term's Kind whose normalized name matches case-insensitively, or
            // null. _OriginalTerm must not be null because its Kind is read in both paths.
            var TranslationLanguage = _TranslationLanguage;
            Term newTerm = null;
            if (workingDataStore != null && !string.IsNullOrWhiteSpace(text))
            {
                Term_Tag nounTermTag = workingDataStore.Engine.NounType;
                List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> contextsToAdd = null;
                Term existingTermSameName;
                string validationFeedback = string.Empty;

                // Validation uses the original term's Kind and the translation language, so the
                // check applies to that language's vocabulary.
                if (workingDataStore.Vocabulary.ValidateTerm(null, text, _OriginalTerm.Kind, null, true, out contextsToAdd, null, null, null, out existingTermSameName, out validationFeedback, TranslationLanguage))
                {
                    string km_error = string.Empty;
                    bool canContinue = false;
                    // A false result with a message means similar terms were found; a false result
                    // without a message goes to the else branch below and inserts directly.
                    canContinue = workingDataStore.Vocabulary.CheckSimilarTermsWhenAddTerm(text, existingTermSameName, ref km_error, TranslationLanguage);
                    if (!canContinue && !string.IsNullOrWhiteSpace(km_error))
                    {
                        // When similar terms are reported, no question is shown. Insertion still
                        // goes ahead as long as this resource text is not blank.
                        string question = Properties.Resources.INSERT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT;
                        if (!canContinue && !string.IsNullOrWhiteSpace(question))
                        {
                            var SimilarTermsString = km_error.Substring(2);

                            var format = "";
                            if (nounTermTag != null)
                            {
                                format = nounTermTag.DescriptionFormat;
                            }
                            canContinue = true;
                            if (canContinue)
                            {
                                // The wait cursor covers only the insertion call and is reset
                                // right after it.
                                Mouse.OverrideCursor = Cursors.Wait;
                                // Passes whether the text's capitalisation is deliberate, so the
                                // insertion can keep that casing.
                                Boolean iTermnameCapitalizedOnPurpose = text.IsTermNameCapitalizedOnPurpose();
                                newTerm = workingDataStore.Vocabulary.InserTerm_Light(text, nounTermTag, TranslationLanguage, iTermnameCapitalizedOnPurpose);
                                Mouse.OverrideCursor = null;
                            }
                        }
                    }
                    else
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        newTerm = workingDataStore.Vocabulary.InserTerm_Light(text, nounTermTag, TranslationLanguage, text.IsTermNameCapitalizedOnPurpose());
                        Mouse.OverrideCursor = null;
                    }
                }
                else
                {
                    // Fallback after failed validation, for example when the name already exists:
                    // with text "Steel" and an existing term "steel" of the same Kind, the
                    // existing term is returned and linked as the translation.
                    newTerm = workingDataStore.Engine.Terms.ObservableCollection.Where(term => term.Kind == _OriginalTerm.Kind && term.NormalizedName.ToLower().Equals(text.ToLower())).FirstOrDefault();
                }
            }
            return newTerm;
        }
        #endregion Select and Clear Files

        /// <summary>
        /// Imports every row of the active sheet. Nothing runs unless the dataset has tables and
        /// one is named ActiveSheet. For each row it resolves the tag, reads each mapped column (an
        /// unmapped or missing column gives an empty string), finds the existing term by the active
        /// mode, resolves or creates the cluster, then validates and creates or updates the term
        /// and adds its translations. Properties are handled per row at the end.
        /// </summary>
        private void LoadTerms()
        {
            if (ViewModel.ExcelDataSet != null && ViewModel.ExcelDataSet.Tables.Count > 0 && ViewModel.ExcelDataSet.Tables.Contains(ViewModel.ActiveSheet))
            {
                Term currentTerm = null;
                SemanticItem currentCluster = null;
                string termString, TextScopeNote;
                string TextHistoryNote = null, ClusterString, createdBy, modifiedBy, source;
                Term conflictingTerm = null, existingReplacedTerm = null;
                string km_error = null;
                string DocumentumCode, DocumentumAlias, DocumentumShp;
                string enTranslation, esTranslation, frTranslation;

                // Clears errors from an earlier run before the rows are read.
                errors.Clear();

                bool skipThis;
                bool excelError;

                bool alreadyFoundThisHiddenFacet = false;

                foreach (DataRow dr in ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Rows)
                {
                    skipThis = false;
                    excelError = false;

                    // With a tag column, each row names its own tag; a row whose tag name does not
                    // resolve leaves termTagSelected null and fails the term check below.
                    if (ViewModel.IsExcelColumnTermTag && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.termTag))
                    {
                        termTagSelected = engine.Term_TagFromName(dr[ViewModel.termTag]?.ToString(), true);
                    }
                    #region Calculo Term

                    // A row with an empty term cell or no resolved tag skips all term handling but
                    // still reaches ProcessProperties.
                    if (dr[ViewModel.term] != null && !String.IsNullOrEmpty(dr[ViewModel.term].ToString()) && termTagSelected != null)
                    {
                        termString = dr[ViewModel.term]?.ToString();

                        if (!String.IsNullOrEmpty(termString))
                        {
                            termString = termString.Trim();
                            #region Datos de Excel frente a los de la bbdd *
                            #region Calculo de todos los campos para meterlos bien

                            // Each optional field below uses the same pattern: the mapped column
                            // name must be non-empty and present in the sheet, otherwise the value
                            // is an empty string, so unmapped fields never throw on a missing
                            // column.
                            if (!string.IsNullOrEmpty(ViewModel.ScopeNote) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.ScopeNote))
                            {
                                TextScopeNote = dr[ViewModel.ScopeNote]?.ToString();
                            }
                            else
                            {
                                TextScopeNote = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(ViewModel.HistoryNote) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.HistoryNote))
                            {
                                TextHistoryNote = dr[ViewModel.HistoryNote]?.ToString();
                            }
                            else
                            {
                                TextHistoryNote = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(ViewModel.Source) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.Source))
                            {
                                source = dr[ViewModel.Source]?.ToString();
                            }
                            else
                            {
                                source = string.Empty;
                            }

                            #region Acc
                            if (!string.IsNullOrEmpty(ViewModel.ClassificationCode) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.ClassificationCode))
                            {
                                // The classification code value goes into createdBy and reaches
                                // CreateOrUpdateTerm in that parameter position.
                                createdBy = dr[ViewModel.ClassificationCode]?.ToString();
                            }
                            else
                            {
                                createdBy = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(ViewModel.DocumentumCode) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.DocumentumCode))
                            {
                                DocumentumCode = dr[ViewModel.DocumentumCode]?.ToString();
                            }
                            else
                            {
                                DocumentumCode = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(ViewModel.DocumentumAlias) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.DocumentumAlias))
                            {
                                DocumentumAlias = dr[ViewModel.DocumentumAlias]?.ToString();
                            }
                            else
                            {
                                DocumentumAlias = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(ViewModel.DocumentumShp) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.DocumentumShp))
                            {
                                DocumentumShp = dr[ViewModel.DocumentumShp]?.ToString();
                            }
                            else
                            {
                                DocumentumShp = string.Empty;
                            }
                            #endregion
                            #region Translation1-2-3

                            // The three translation columns fill enTranslation, esTranslation and
                            // frTranslation in that order, and all three go to CreateOrUpdateTerm.
                            if (!string.IsNullOrEmpty(ViewModel.Translation1) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.Translation1))
                            {
                                enTranslation = dr[ViewModel.Translation1]?.ToString();
                            }
                            else
                            {
                                enTranslation = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(ViewModel.Translation2) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.Translation2))
                            {
                                esTranslation = dr[ViewModel.Translation2]?.ToString();
                            }
                            else
                            {
                                esTranslation = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(ViewModel.Translation3) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.Translation3))
                            {
                                frTranslation = dr[ViewModel.Translation3]?.ToString();
                            }
                            else
                            {
                                frTranslation = string.Empty;
                            }

                            #endregion
                            #region Custom Terms
                            // Cluster text comes from the row in column mode, from the fixed
                            // cluster's NameFormat in fixed mode, and is empty when neither
                            // applies.
                            if (ViewModel.IsExcelColumn && !string.IsNullOrEmpty(ViewModel.Cluster) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(ViewModel.Cluster))
                            {
                                ClusterString = dr[ViewModel.Cluster]?.ToString();
                            }
                            else if (!ViewModel.IsExcelColumn && myCluster != null)
                            {
                                ClusterString = myCluster.NameFormat;
                            }
                            #region ViewModel.HiddenCodes
                            else
                            {
                                ClusterString = string.Empty;
                            }
                            #endregion
                            // Trimmed so that surrounding spaces in a cell do not stop the name
                            // lookup or create a differently named cluster.
                            if (!string.IsNullOrWhiteSpace(ClusterString))
                            {
                                ClusterString = ClusterString.Trim();
                            }
                            #endregion
                            #endregion
                            #region Búsqueda del término
                            // Exactly one lookup strategy runs per row, checked in order:
                            // Zaldatix, then Ralsaren, then the default. Every name lookup uses
                            // the lower-cased term text.
                            if (Program.Zaldatix)
                            {
                                // Zaldatix matches the name in the pivot language and then moves
                                // to the working-language translation, which may be null and then
                                // leads to creating a new term.
                                currentTerm = engine.Term(termString.ToLower(), termTagSelected, false, engine.PivotLanguage);
                                if (currentTerm != null)
                                {
                                    currentTerm = currentTerm.GetTranslationTerm(engine.WorkingLanguage);
                                }
                            }
                            else if (Program.Ralsaren)
                            {
                                HashSet<Term> possibleExistingTerms = null;


                                // DocumentumCode takes precedence: with code "A1" and SharePoint
                                // code "S9" in the same row, only "A1" is looked up, and "S9" is
                                // used only when the code cell is blank.
                                if (!string.IsNullOrWhiteSpace(DocumentumCode))
                                {
                                    possibleExistingTerms = DS.Vocabulary.GetTermsWithThisAccKey(DocumentumCode);
                                }
                                else if (!string.IsNullOrWhiteSpace(DocumentumShp))
                                {
                                    possibleExistingTerms = DS.Vocabulary.GetTermsWithThisShpKey(DocumentumShp);
                                }


                                // Exactly one match identifies the term. More than one match marks
                                // the row as an error and keeps it out of cluster and term
                                // handling. No match falls through to the name lookup below.
                                if (possibleExistingTerms != null && possibleExistingTerms.Count > 0)
                                {
                                    if (possibleExistingTerms.Count == 1)
                                        currentTerm = possibleExistingTerms.FirstOrDefault();
                                    else
                                    {
                                        // excelError stops the cluster and insert or update steps
                                        // for this row; the message names the code and the term.
                                        excelError = true;
                                        if (!errors.ContainsKey(termString))
                                        {
                                            if (!string.IsNullOrWhiteSpace(DocumentumCode))
                                            {
                                                errors.Add(termString, String.Format(Properties.Resources.ACC_DOCUMENTUM_CODE_ALREADY_EXISTS_FORMAT, DocumentumCode, termString));
                                            }
                                            else if (!string.IsNullOrWhiteSpace(DocumentumShp))
                                            {
                                                errors.Add(termString, String.Format(Properties.Resources.ACC_SHAREPOINT_CODE_ALREADY_EXISTS_FORMAT, DocumentumShp, termString));
                                            }
                                        }
                                    }


                                }
                                else
                                {
                                    currentTerm = null;
                                }

                                // With no code match, or with no Documentum or SharePoint code at
                                // all, Ralsaren falls back to the same name lookup as the default
                                // branch.
                                if (currentTerm == null)
                                {
                                    currentTerm = engine.Term(termString.ToLower(), termTagSelected, false, engine.WorkingLanguage);
                                }
                            }
                            else
                            {
                                currentTerm = engine.Term(termString.ToLower(), termTagSelected, false, engine.WorkingLanguage);
                            }
                            #endregion

                            // Rows with an ambiguous code match stop here; the rest go on to the
                            // cluster lookup and to insert or update.
                            if (!excelError)
                            {
                                #region Búsqueda del cluster
                                // In fixed mode, a cluster chosen in the dialog (myCluster) is
                                // used for every row and bypasses the "cluster does not exist"
                                // options.
                                if (myCluster == null || ViewModel.IsExcelColumn)
                                {
                                    // An empty cluster string means the term is imported without a
                                    // cluster, with no creation option applied.
                                    if (string.IsNullOrEmpty(ClusterString))
                                    {
                                        currentCluster = null;
                                    }
                                    else
                                    {
                                        // The name lookup can also return non-cluster items, so
                                        // anything other than a TOPIC is discarded and treated as
                                        // not found.
                                        currentCluster = engine.SemanticItemFromName(ClusterString, true);

                                        if (currentCluster != null && currentCluster.Type != SemanticType.TOPIC)
                                        {  // encontrado pero qq no es un cluster. Es un CONCEPT
                                            currentCluster = null;
                                        }

                                        if (currentCluster == null)
                                        {
                                            // creación del cluster
                                            bool createdAsNewCluster = false;
                                            // Options are checked in order: create as root, create
                                            // under the chosen parent, skip the row. If none is
                                            // set, the row goes on with no cluster. Creating as a
                                            // child with no parent picked passes null, which
                                            // CreateSemanticCluster treats like a root insert.
                                            if (ViewModel.NoClusterAdvanced_3_CreateClusterAsRoot)
                                                currentCluster = CreateSemanticCluster(ClusterString, null, ref createdAsNewCluster);
                                            else if (ViewModel.NoClusterAdvanced_4_CreateClusterAsChild)
                                                currentCluster = CreateSemanticCluster(ClusterString, ViewModel.NoClusterAdvanced_4_ParentCluster, ref createdAsNewCluster);
                                            else if (ViewModel.NoClusterAdvanced_1_DoNotCreateTerm)
                                                skipThis = true;

                                        }
                                    }
                                }
                                else
                                {
                                    currentCluster = myCluster;
                                }
                                #endregion

                                #region Inserción o actualización del termino
                                // A skipped row (option 1 with an unknown cluster) neither creates
                                // nor updates a term.
                                if (!skipThis)
                                {
                                    // The cluster is attached to an existing term before
                                    // validation, so ExtractClustersFromTerm below also sees it in
                                    // term.Clusters.
                                    if (currentTerm != null && currentCluster != null)
                                    {
                                        currentTerm.Add_Cluster_To_List(currentCluster);
                                    }
                                    List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> contextsToAddOrModify = new List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>>();  //Nuevos contextos a añadir y a modificar
                                    List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> contextsToAddAndReplace = null;

                                    // No existing term was found by the mode's lookup, so the row
                                    // is validated as a new term.
                                    if (currentTerm == null)
                                    {
                                        #region Nuevo termino

                                        // New-term validation gets the row's cluster, when there
                                        // is one, and the three code values. On failure, km_error
                                        // holds the message recorded below.
                                        if (DS.Vocabulary.ValidateTerm(null, termString, termTagSelected, currentCluster != null ? new HashSet<SemanticItem> { currentCluster } : null, true, out contextsToAddAndReplace, DocumentumCode, DocumentumAlias, DocumentumShp, out conflictingTerm, out km_error, null))
                                        {
                                            bool isTermnameCapitalizedOnPurpose = termString.IsTermNameCapitalizedOnPurpose();
                                            #region Info contextos a añadir

                                            // With no term yet, this gives a set holding only the
                                            // row's cluster, or an empty set.
                                            HashSet<SemanticItem> semanticClusters = ExtractClustersFromTerm(currentTerm, currentCluster);

                                            #endregion


                                            #region Inserción del termino nuevo
                                            // Creo el nuevo Término
                                            DS.Vocabulary.CreateOrUpdateTerm(ref currentTerm, termString, termTagSelected, semanticClusters, engine.WorkingLanguage, true, null, GenderKind.NONE, true, NumberKind.NONE, true, false, 0, 0, 0, 0, TextHistoryNote, source, createdBy, TextScopeNote, null, true, false, false, false, false, false, isTermnameCapitalizedOnPurpose, out contextsToAddOrModify, null, null, null, null, out km_error, out existingReplacedTerm,
                                                                                        out alreadyFoundThisHiddenFacet, DocumentumCode, DocumentumAlias, DocumentumShp, enTranslation, esTranslation, frTranslation, null, true);
                                            // CreateOrUpdateTerm assigns the created term through
                                            // ref, so the cluster is attached to that new instance
                                            // here.
                                            if (currentTerm != null && currentCluster != null)
                                            {
                                                currentTerm.Add_Cluster_To_List(currentCluster);
                                            }

                                            // Por cada translation referida en las columnas de traducción que especificamos, lanzo el BuildOrUpdateTranslation

                                            this.MyTermsAdded += 1;
                                            // Runs after the counter is increased; translations of
                                            // the new term follow the same Excel-priority rule as
                                            // updates.
                                            ProcessTranslations(currentTerm, dr, ViewModel.HasExcelPriority);
                                            #endregion

                                        }
                                        else
                                        {
                                            // Only the first failure per term string is kept;
                                            // later rows with the same term text add no entry.
                                            if (!errors.ContainsKey(termString))
                                            {
                                                errors.Add(termString, km_error);
                                            }
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        #region Actualización del termino
                                        // The counter below depends only on the value this update
                                        // call returns for the flag.
                                        alreadyFoundThisHiddenFacet = false;
                                        // Union of the term's current clusters and the row's
                                        // cluster; the HashSet merges a cluster that is already
                                        // present.
                                        HashSet<SemanticItem> semanticClusters = ExtractClustersFromTerm(currentTerm, currentCluster);

                                        if (DS.Vocabulary.ValidateTerm(currentTerm, termString, termTagSelected, semanticClusters, true, out contextsToAddAndReplace, DocumentumCode, DocumentumAlias, DocumentumShp, out conflictingTerm, out km_error, null))
                                        {
                                            bool isTermnameCapitalizedOnPurpose = termString.IsTermNameCapitalizedOnPurpose();
                                            // Unlike the new-term call, this passes the dialog's
                                            // HasExcelPriority by name, so the update can honour
                                            // that setting.
                                            DS.Vocabulary.CreateOrUpdateTerm(ref currentTerm, termString, termTagSelected, semanticClusters, engine.WorkingLanguage, true, null, GenderKind.NONE, true, NumberKind.NONE, true, false, 0, 0, 0, 0, TextHistoryNote, source, createdBy, TextScopeNote, null, true, false, false, false, false, false, isTermnameCapitalizedOnPurpose, out contextsToAddOrModify, null, null, null, null, out km_error, out existingReplacedTerm,
                                                                                        out alreadyFoundThisHiddenFacet, DocumentumCode, DocumentumAlias, DocumentumShp, enTranslation, esTranslation, frTranslation, null, hasExcelPriority: ViewModel.HasExcelPriority);
                                            if (currentTerm != null && currentCluster != null)
                                            {
                                                currentTerm.Add_Cluster_To_List(currentCluster);
                                            }

                                            // Only updates that return this flag count toward
                                            // TermsUpdated.
                                            if (alreadyFoundThisHiddenFacet)
                                            {
                                                this.MyTermsUpdated += 1;
                                            }
                                            // Por cada translation referida en las columnas de traducción que especificamos, lanzo el BuildOrUpdateTranslation
                                            ProcessTranslations(currentTerm, dr, ViewModel.HasExcelPriority);
                                        }
                                        else
                                        {
                                            // A failed update validation is recorded under the
                                            // term text, at most once per term.
                                            if (!errors.ContainsKey(termString))
                                            {
                                                errors.Add(termString, km_error);
                                            }
                                        }
                                        #endregion
                                    }
                                }
                                #endregion
                            }
                        }

                    }
                    #endregion

                    #endregion

                    #region ADD Properties
                    // Runs for every row, whether or not the term part ran; ProcessProperties
                    // returns at once when the term is null or no key is configured.
                    ProcessProperties(currentTerm, dr);
                    #endregion
                }
            }
        }

        /// <summary>
        /// Adds translations from the per-language controls. For each control whose chosen column
        /// exists in the sheet, the trimmed cell text is resolved in that control's language. With
        /// Excel priority on, or when the term has no translation in that language yet, an existing
        /// noun term with that lower-cased name is linked, or one is created through
        /// AddNewTermNoGUI. Example: with priority off and the term already translated into fr, the
        /// fr column is ignored.
        /// </summary>
        private void ProcessTranslations(Term term, DataRow dr, bool hasExcelPriority)
        {
            if (LanguagesPanel.Children != null && LanguagesPanel.Children.Count > 0)
            {
                Term currentTerm;
                foreach (LanguageExcelConfigurationUserControl languageUserControl in LanguagesPanel.Children)
                {
                    // A control with no chosen column, or one naming a column missing from the
                    // sheet, is skipped.
                    if (!string.IsNullOrEmpty(languageUserControl.SelectedTranslation) && ViewModel.ExcelDataSet.Tables[ViewModel.ActiveSheet].Columns.Contains(languageUserControl.SelectedTranslation))
                    {
                        var translationString = dr[languageUserControl.SelectedTranslation]?.ToString();
                        if (term != null && !string.IsNullOrEmpty(translationString))
                        {
                            translationString = translationString.Trim();
                            // The control's language code must resolve to a language of the
                            // engine; unknown codes are ignored.
                            Language lang = DS.Engine.LanguageFromCode(languageUserControl.LanguageCode);
                            if (lang != null)
                            {
                                if (hasExcelPriority || !term.HasTranslationInLanguage(lang))
                                {
                                    // The lookup uses the noun tag, matching the tag
                                    // AddNewTermNoGUI gives to newly inserted terms.
                                    currentTerm = engine.Term(translationString.ToLower(), engine.NounType, false, lang);
                                    if (currentTerm == null)
                                    {
                                        currentTerm = AddNewTermNoGUI(DS, translationString, term, lang);
                                    }

                                    if (currentTerm != null)
                                    {
                                        // Links the imported term and the translation term through
                                        // the engine.
                                        DS?.Engine.BuildOrUpdateTranslation(term, currentTerm, true, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Realiza el proceso en este orden:
        ///     Load of Artifact of the Term
        ///     
        /// </summary>
        /// <param name="term"></param>
        /// <param name="dr"></param>
        private void ProcessProperties(Term term, DataRow dr)
        {
            // Writes one key/value property per row onto the term's property artifact. It needs a
            // term, a row, a key and at least one of the initial or final value columns. The key
            // and unit are either literal text or column names read from the row, depending on
            // their fixed-column flags. Example: initial "10" and final "20" give a range
            // operation; only initial "10" gives NONE and a single value.
            string MessurementUnitString = string.Empty;

            if (term != null && dr != null)
            {
                if (!string.IsNullOrWhiteSpace(ViewModel.Key))
                {
                    if (!string.IsNullOrWhiteSpace(ViewModel.InitialValue) || !string.IsNullOrWhiteSpace(ViewModel.FinalValue))
                    {
                        string keyString = string.Empty, initialString = string.Empty, finalString = string.Empty;

                        #region Calculo Key-InitialValue-EndValue
                        // Without the fixed-column flag, the key text is used as it stands for
                        // every row; with it, the key is read from the row's column of that name,
                        // and stays empty if the sheet lacks that column.
                        if (!ViewModel.IsFixedExcelColumnKey)
                        {
                            keyString = ViewModel.Key;
                        }
                        else if (ViewModel?.ExcelDataSet?.Tables[ViewModel.ActiveSheet]?.Columns.Contains(ViewModel.Key) == true)
                        {
                            keyString = dr[ViewModel.Key]?.ToString();
                        }
                        // A mapped value column that is missing from the sheet leaves the value
                        // empty instead of throwing.
                        if (!string.IsNullOrWhiteSpace(ViewModel.InitialValue))
                        {
                            if (ViewModel?.ExcelDataSet?.Tables[ViewModel.ActiveSheet]?.Columns.Contains(ViewModel.InitialValue) == true)
                            {
                                initialString = dr[ViewModel.InitialValue]?.ToString();
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(ViewModel.FinalValue))
                        {
                            if (ViewModel?.ExcelDataSet?.Tables[ViewModel.ActiveSheet]?.Columns.Contains(ViewModel.FinalValue) == true)
                            {
                                finalString = dr[ViewModel.FinalValue]?.ToString();
                            }
                        }
                        #endregion
                        #region Calculo Qualifier
                        // The unit follows the same rule as the key: literal text without the
                        // fixed flag, the row's cell with it.
                        if (!ViewModel.IsFixedMessurementUnit)
                        {
                            MessurementUnitString = ViewModel.MessurementUnit;
                        }
                        else if (ViewModel?.ExcelDataSet?.Tables[ViewModel.ActiveSheet]?.Columns.Contains(ViewModel.MessurementUnit) == true)
                        {
                            MessurementUnitString = dr[ViewModel.MessurementUnit]?.ToString();
                        }
                        #endregion

                        // The artifact is fetched or created, and loaded when needed, before
                        // CreateComplexMeta_New searches its existing metaproperties for
                        // replacement.
                        Artifact propertyArtifact = term.GetOrCreateArtifactForProperties();
                        if (propertyArtifact != null && !string.IsNullOrWhiteSpace(ViewModel.Key))
                        {
                            if (!propertyArtifact.IsLoaded)
                            {
                                propertyArtifact.LoadContentsForSimpleArtifacts();
                            }

                            CAKEOperation operation = CAKEOperation.NONE;
                            // A range is used only when both ends have text. A single value in
                            // either column is stored as a plain value whose type is inferred.
                            if (!string.IsNullOrEmpty(initialString) && !string.IsNullOrEmpty(finalString))
                            {
                                operation = CAKEOperation.GREATERTHANENDANDLOWERTHANEND;
                            }
                            CreateComplexMeta_New(propertyArtifact, term, keyString, initialString, finalString, MessurementUnitString, operation);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Metodo que crea un cluster
        /// </summary>
        /// <param name="Cluster"></param>
        /// <param name="parentCluster"></param>
        /// <param name="createdAsNew"></param>
        /// <returns></returns>
        private SemanticItem CreateSemanticCluster(string Cluster, SemanticItem parentCluster, ref bool createdAsNew)
        {
            // Inserts a TOPIC named after the trimmed text, under parentCluster, or at root level
            // when parentCluster is null. createdAsNew receives InsertSemantic's result, and the
            // return value is the item it hands back. Blank text returns null and leaves
            // createdAsNew unchanged.
            SemanticItem newCluster = null;

            if (!string.IsNullOrWhiteSpace(Cluster))
            {
                Cluster = Cluster.Trim();
                SemanticItem parentSemanticCluster2 = null;

                createdAsNew = DS.Semantic.InsertSemantic(Cluster, null, parentCluster, copyFacetsFromParent: false, byte.MinValue, copyParentFacetIndex: 0, isTimeless: false, isSituation: false, isSemanticEvent: false, isSemanticQuery: false, SemanticType.TOPIC, null, null, null, null, null, null, out parentSemanticCluster2, out newCluster);
            }
            return newCluster;
        }
        /// <summary>
        ///     Si el valor de la propiedad es de tipo ENUMERATED o es vacio es de tipo STRING
        ///     Si el valor es numerico es de tipo INTEGER o FLOAT
        ///     Si el valor es de tipo DATE
        ///     Si el valor es de tipo BOOL
        /// </summary>
        /// <param name="artifactToLoadProperty"></param>
        /// <param name="attributeAsTerm"></param>
        /// <param name="attributeAsString"></param>
        /// <param name="initialValue"></param>
        /// <param name="finalValue"></param>
        /// <param name="qualifier"></param>
        /// <param name="operation"></param>
        private void CreateComplexMeta_New(Artifact artifactToLoadProperty, Term attributeAsTerm, String attributeAsString, String initialValue, String finalValue, string qualifier, CAKEOperation operation)
        {
            // Writes one composite property on the artifact. It gets a new complex meta ID, works
            // out the value, deletes any existing metas whose keys match the same names, and
            // creates SIMPLE metaproperties sharing that ID: one for the term, one for the key
            // text and, when present, one for the qualifier. Example: initial "10" and final "20"
            // give a RANGE closed interval from 10 to 20, while "10" and "abc" fail the numeric
            // check and nothing is written or deleted.
            int metaIDaux = Artifact.GetNewComplexMetaID(artifactToLoadProperty);

            bool isValid = true;
            bool isProperQuantitative = true;
            METAPROPERTIESIndexValueType valuefacetType = METAPROPERTIESIndexValueType.STRING;    // String by default
            RangeType? initialValueRangeType = null;
            RangeType? finalValueRangeType = null;
            double? initialValueNumerical = null;
            double? finalValueNumerical = null;
            string finalValueString = null;

            if (operation == CAKEOperation.GREATERTHANENDANDLOWERTHANEND)
            {
                valuefacetType = METAPROPERTIESIndexValueType.RANGE;
                initialValueRangeType = RangeType.CLOSED_INTERVAL;
                finalValueRangeType = RangeType.CLOSED_INTERVAL;

                //two numeric values are need
                double number;
                // double.TryParse uses the current culture, so the decimal separator accepted in
                // cells follows the machine's settings.
                if (double.TryParse(initialValue, out number))
                {
                    initialValueNumerical = number;
                }
                if (double.TryParse(finalValue, out number))
                {
                    finalValueNumerical = number;
                }

                // Both ends must parse; otherwise the whole property, including deletion of the
                // old one, is skipped.
                isProperQuantitative = initialValueNumerical != null && finalValueNumerical != null;
            }
            else
            {
                // Without a range, the initial value wins when both are present, and the final
                // value is used only when the initial one is blank.
                if (!string.IsNullOrWhiteSpace(initialValue))
                {
                    finalValueString = initialValue;
                }
                else if (!string.IsNullOrWhiteSpace(finalValue))
                {
                    finalValueString = finalValue;
                }
                // A blank or null value keeps the STRING type.
                valuefacetType = GetProperValueTypeFromString(finalValueString);
            }

            if (isProperQuantitative)
            {
                #region Existing Term
                // The set of names identifies the property: the term's name, the key text and the
                // optional qualifier. A key equal to the term name collapses into one entry.
                System.Collections.Generic.SortedSet<string> metapropertyNames = new System.Collections.Generic.SortedSet<string>();
                metapropertyNames.Add(attributeAsTerm?.NormalizedNameFormat);    //attribute as Term = Key
                metapropertyNames.Add(attributeAsString);    //AttributeAsString
                if (!string.IsNullOrWhiteSpace(qualifier))
                    metapropertyNames.Add(qualifier);                            //QualifierString

                #region Updated or create new Meta
                //Buscamos ese key de complexmeta en la propiedad
                List<Meta> existingMetaKeys = null;
                // Looks for metas in the artifact that carry all of these names, so a re-import of
                // the same key replaces the earlier value instead of adding a second one.
                bool existsMetaComplex = DS.Metaproperties.ExistsComplexMetaKeyInArtifact(
                    artifactToLoadProperty,             //Artefact del termino
                    metapropertyNames,                  //Key of the colection of meta
                    out existingMetaKeys);              //Check if all keys are in any of the collected meta.

                if (existsMetaComplex && existingMetaKeys != null && existingMetaKeys.Count > 0)
                {
                    // Old metas are deleted before the new ones are created with the same names.
                    foreach (Meta meta in existingMetaKeys)
                    {
                        meta.Delete();
                    }
                }
                #endregion
                #endregion
                #region Create new meta

                Meta finalMetaToAssign;
                // Each part gets its own order index: -2 for the term part, -1 for the key text
                // part and 1 for the qualifier part; all share metaIDaux and the same value
                // fields.
                int? excelOrderIndex = -2;
                finalMetaToAssign = MetapropertiesRepository.CreateMetaproperty_Generic(artifactToLoadProperty,
                    isValid, metaIDaux, metaIDaux, METAPROPERTIESIndexValueType.TERM, attributeAsTerm, null, operation, valuefacetType, null, finalValueString, initialValueRangeType, initialValueNumerical, finalValueNumerical, finalValueRangeType,
                    MetadataType.SIMPLE, excelOrderIndex, null, null);

                excelOrderIndex = -1;
                finalMetaToAssign = MetapropertiesRepository.CreateMetaproperty_Generic(artifactToLoadProperty,
                  isValid, metaIDaux, metaIDaux, METAPROPERTIESIndexValueType.STRING, null, attributeAsString, operation, valuefacetType, null, finalValueString, initialValueRangeType, initialValueNumerical, finalValueNumerical, finalValueRangeType,
                  MetadataType.SIMPLE, excelOrderIndex, null, null);
                #region QualifierString
                // The qualifier part is created only when a measurement unit text is present.
                if (!string.IsNullOrWhiteSpace(qualifier))
                {
                    excelOrderIndex = 1;
                    finalMetaToAssign = MetapropertiesRepository.CreateMetaproperty_Generic(artifactToLoadProperty,
                     isValid, metaIDaux, metaIDaux, METAPROPERTIESIndexValueType.STRING, null, qualifier, operation, valuefacetType, null, finalValueString, initialValueRangeType, initialValueNumerical, finalValueNumerical, finalValueRangeType,
                     MetadataType.SIMPLE, excelOrderIndex, null, null);
                }
                #endregion
                #endregion
            }
        }
        /// <summary>
        /// Método que dado en un string se localiza el acorde tipo de dato
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private METAPROPERTIESIndexValueType GetProperValueTypeFromString(string value)
        {
            // Inference is checked in order numeric, then date, then boolean, so text that parses
            // as a number is never typed as a date. Blank text stays STRING, and so does text that
            // matches none of the tests.
            METAPROPERTIESIndexValueType type = METAPROPERTIESIndexValueType.STRING;    // String

            if (!string.IsNullOrWhiteSpace(value))
            {
                if (IsNumeric(value))
                {
                    type = METAPROPERTIESIndexValueType.NUMERIC;     //numeric
                }
                else if (IsDate(value))
                {
                    type = METAPROPERTIESIndexValueType.DATE;     //Date
                }
                else if (IsBool(value))
                {
                    type = METAPROPERTIESIndexValueType.BOOLEAN;     //Boolean
                }
            }
            return type;
        }
        /// <summary>
        /// Metodo que determina si el valor es numerico
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private bool IsNumeric(string s)
        {
            float output;
            // float.TryParse uses the current culture; for example "3.5" counts as numeric where
            // the dot is the decimal separator.
            return float.TryParse(s, out output);
        }
        /// <summary>
        /// Metodo que determina si el valor es de tipo Date o no
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool IsDate(object obj)
        {
            // obj must not be null because ToString is called on it. DateTime.Parse uses the
            // current culture, parse failures return false, and the two extreme DateTime values
            // are rejected.
            string strDate = obj.ToString();
            try
            {
                DateTime dt = DateTime.Parse(strDate);
                if (dt != DateTime.MinValue && dt != DateTime.MaxValue)
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Metodo que determina si el valor es de tipo Booleano
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private bool IsBool(string s)
        {
            // Blank text skips parsing and returns false; otherwise the result is the value parsed
            // by Boolean.TryParse.
            bool Bool = false;
            if (!string.IsNullOrWhiteSpace(s))
            {
                Boolean.TryParse(s, out Bool);
            }
            return Bool;
        }

        /// <summary>
        /// If the term already have clusters, then return them in a list. If thewe are semanticCluster parameter added to the list. If taht parameter is null, then you only returned teh existing clusters of the term.
        /// </summary>
        /// <param name="term"></param>
        /// <param name="semanticCluster"></param>
        /// <returns></returns>
        private static HashSet<SemanticItem> ExtractClustersFromTerm(Term term, SemanticItem semanticCluster)
        {
            // Returns a new set, so callers can pass it on without changing the term's own cluster
            // list. It holds the term's clusters, when it has any, plus semanticCluster when that
            // is not null; a null term with a null cluster gives an empty set.
            HashSet<SemanticItem> semanticClusters = new HashSet<SemanticItem>();
            if (term != null && term.Clusters != null)
            {
                foreach (var item in term.Clusters)
                {
                    semanticClusters.Add(item);
                }
                if (semanticCluster != null)
                {
                    semanticClusters.Add(semanticCluster);
                }
            }
            else if (semanticCluster != null)
            {
                semanticClusters.Add(semanticCluster);
            }
            return semanticClusters;
        }

        #region Clusters

        /// <summary>
        /// Clearing resets the displayed value and the cache of the current mode; in fixed mode it
        /// also drops the cluster stored in the myCluster field.
        /// </summary>
        private void ClearClusterFile()
        {
            ViewModel.Cluster = string.Empty;
            if (ViewModel.IsExcelColumn)
                ViewModel.ClusterCache = string.Empty;
            else
            {
                ViewModel.ClusterCache2 = string.Empty;
                myCluster = null;
            }
        }

        private void SearchClusterFile()
        {
            // In column mode the cluster is a column name; otherwise it is picked in the selector
            // and kept in the myCluster field for LoadTerms.
            if (ViewModel.IsExcelColumn)
            {
                ViewModel.Cluster = CallListColumnsFromExcel();
                ViewModel.ClusterCache = ViewModel.Cluster;
            }
            else
            {
                // This local shadows the field, which is why the field is assigned through this
                // below; a cancelled selector leaves the field and the shown value unchanged.
                SemanticItem myCluster = GetSemanticClusterFromSelector(DS, this);

                if (myCluster != null)
                {
                    ViewModel.Cluster = myCluster.NameFormat;
                    this.myCluster = myCluster;
                    ViewModel.ClusterCache2 = ViewModel.Cluster;
                }
            }
        }

        /// <summary>
        /// Picks the parent used when a missing cluster is created as a child (option 4 in
        /// LoadTerms); cancelling keeps the previous parent.
        /// </summary>
        private void SearchParentCluster()
        {
            SemanticItem myParentCluster = GetSemanticClusterFromSelector(DS, this);

            if (myParentCluster != null)
            {
                ViewModel.NoClusterAdvanced_4_ParentCluster = myParentCluster;
            }
        }

        private void ClearParentCluster()
        {
            ViewModel.NoClusterAdvanced_4_ParentCluster = null;
        }

        /// <summary>
        /// Opens the semantic selector as a modal child of ownerWindow and returns the chosen item,
        /// or null when the dialog is not confirmed. It is static and internal so other windows can
        /// reuse it with their own store.
        /// </summary>
        internal static SemanticItem GetSemanticClusterFromSelector(DataStore ds, Window ownerWindow)
        {
            SemanticItem cluster = null;
            SelectSemanticWindow semanticSelectionWindow = new SelectSemanticWindow();

            semanticSelectionWindow.Init(ds, false, false, false, true, true, false, false, false, false, null, false, false, false, null, null, false);

            semanticSelectionWindow.Owner = ownerWindow;
            if (semanticSelectionWindow.ShowDialog() == true)
            {
                cluster = semanticSelectionWindow.Semantic;
            }
            return cluster;
        }

        #endregion Semantic Clusters

        #region Select and Clear Files
        private void ClearTermTagFile()
        {
            ViewModel.termTag = string.Empty;
            // Clears the cache of the active mode only, in the same way as the other clear
            // handlers.
            if (ViewModel.IsExcelColumnTermTag)
                ViewModel.termTagCache = string.Empty;
            else
                ViewModel.termTagCache2 = string.Empty;
        }
        private void SearchTermTagFile()
        {
            // In column mode the fixed tag is dropped so that LoadTerms takes the tag from each
            // row; in fixed mode the chosen tag is applied through SetTermTag.
            if (ViewModel.IsExcelColumnTermTag)
            {
                ViewModel.termTag = CallListColumnsFromExcel();
                ViewModel.termTagCache = ViewModel.termTag;
                termTagSelected = null;
            }
            else
            {
                TermTagSelectionWindow termTagSelectionWindow = new TermTagSelectionWindow();

                termTagSelectionWindow.Init(DS, false, false, false, false, false, false, false, false, null, false);

                if (termTagSelectionWindow.ShowDialog() == true)
                {
                    SetTermTag(termTagSelectionWindow.Term_Tag);
                }
            }
        }

        /// <summary>
        /// Stores the tag for LoadTerms and shows its description; termTag must not be null.
        /// </summary>
        private void SetTermTag(Term_Tag termTag)
        {
            ViewModel.termTag = termTag.DescriptionFormat;
            this.termTagSelected = termTag;
            ViewModel.termTagCache2 = ViewModel.termTag;
        }

        private void ClearScopeNoteFile()
        {
            ViewModel.ScopeNote = string.Empty;
        }
        private void ClearTermFile()
        {
            ViewModel.term = string.Empty;
        }

        /// <summary>
        /// The term column is required by LoadTerms; rows whose cell in it is empty are not
        /// imported as terms.
        /// </summary>
        private void SearchTermFile()
        {
            ViewModel.term = CallListColumnsFromExcel();
        }

        /// <summary>
        /// Clears only the path; mappings already chosen stay in the view model.
        /// </summary>
        private void ClearExcelFile()
        {
            ViewModel.FilePath = string.Empty;
        }


        private void SearchScopeNoteFile()
        {
            ViewModel.ScopeNote = CallListColumnsFromExcel();
        }

        /// <summary>
        /// Only stores the chosen path in the view model; LoadTerms reads rows from
        /// ViewModel.ExcelDataSet and ActiveSheet, not from this path.
        /// </summary>
        private void SearchExcelFile()
        {
            OpenFileDialog dialog = new OpenFileDialog();

            dialog.Filter = TermExtractorResources.EXCELFILTERFILES;

            if (dialog.ShowDialog() == true)
            {
                ViewModel.FilePath = dialog.FileName;
            }
        }

        #endregion

        /// <summary>
        /// Shared column picker used by most select handlers. It offers the view model's column
        /// names, with duplicates removed by the HashSet, and returns the chosen name, or an empty
        /// string when the dialog is cancelled. It also refreshes the language controls before
        /// showing, so their column lists are current.
        /// </summary>
        private string CallListColumnsFromExcel()
        {
            string stringreturned = string.Empty;

            GenericStringSelectorWindow genericStringSelectorWindow = new GenericStringSelectorWindow();

            genericStringSelectorWindow.Init(new System.Collections.Generic.HashSet<string>(ViewModel.ListColumns), TermExtractorResources.LISTENTITYSINGULAR, TermExtractorResources.LISTENTITYPLURAL, string.Empty, false);
            genericStringSelectorWindow.Owner = this;
            RefreshLanguagesUserControls();

            if (genericStringSelectorWindow.ShowDialog() == true)
            {
                stringreturned = genericStringSelectorWindow.SelectedAttribute;
            }

            return stringreturned;
        }

        #region Privados

        /// <summary>
        /// Gives every language control the view model's current column list so its own column
        /// choice can be made from the loaded sheet.
        /// </summary>
        private void RefreshLanguagesUserControls()
        {
            if (LanguagesPanel.Children != null && LanguagesPanel.Children.Count > 0)
            {
                foreach (LanguageExcelConfigurationUserControl languageUserControl in LanguagesPanel.Children)
                {
                    languageUserControl.init(ViewModel.ListColumns);
                }
            }
        }

        /// <summary>
        /// Builds a two-column table of term and message, with one row per dictionary entry, in the
        /// dictionary's enumeration order.
        /// </summary>
        private DataTable GetErrors()
        {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add(TermExtractorResources.COLUMNTERMTITLE);
            dataTable.Columns.Add(TermExtractorResources.COLUMNERRORTITLE);

            if (errors != null && errors.Count > 0)
            {
                foreach (var error in errors)
                {
                    dataTable.Rows.Add(error.Key, error.Value);
                }
            }
            return dataTable;
        }
        #endregion

        /// <summary>
        /// Allowed only a numeric value in the editor spin
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only the last character of the composed text is checked; input whose last character
            // is a digit passes.
            if (!char.IsDigit(e.Text, e.Text.Length - 1))  //check if new text(e.Text) is a number  
            {
                e.Handled = true;  //handle the event  
            }

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Deferring UpdateLayout to ContextIdle lets the window settle its final size after
            // loading and the first layout pass.
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                this.UpdateLayout(); //force the new size of the window                    
            }), DispatcherPriority.ContextIdle, null);
        }
    }
}
