/*
 * Runs a chosen transformation on user input and shows the result. Init stores the data store,
 * takes or wraps the transformation and builds a Generator for it. It then shows either the
 * free-text box or the token editor, depending on whether the artifact has the engine's
 * model-generation type. The Run command, or Run(), sends the text or the terms to that Generator
 * and turns the returned token lists into a sentence with getStringResult, which the result text
 * box displays. The transformation can be swapped through a selector dialog. When the Generator
 * cannot be built, the user may pick another source connection and indexer configuration, which
 * can rebuild it. _Generator is shared by all these paths and released by Dispose.
 */
using Cake.DomainReuser.BLL.InverseIndexer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Privara.Windows.MVVM;
using Privara.Windows.MVVM.Commands;
using Cake.Engine;
using Cake.Indexer;
using Core.Enums;
using Privara.Windows;
using System.Collections.ObjectModel;
using KnowledgeManager.PL.TokenEditorComboBox;
using DevExpress.Xpf.Editors;
using Cake.DomainReuser.BLL;
using Cake.RBS.PL;
using static Cake.Engine.CAKEEngine;
using Cake.Engine.Enums;
using Cake.DomainReuser.InverseIndexer.PL.StaticFunctions;

namespace Cake.DomainReuser.InverseIndexer.PL.Run.RunUserControl
{
    /// <summary>
    /// Interaction logic for RunTestUserControl.xaml
    /// </summary>
    public partial class RunTestUserControl : UserControl
    {
        #region private fields

        /// <summary>
        /// Set only when Init gets a non-null store. Its Engine supplies the artifact types
        /// compared throughout, and its Indexer repository supplies the symbol type used when
        /// joining words.
        /// </summary>
        private DataStore _DataStore;
        /// <summary>
        /// Built by Init, by a transformation picked in the selector, or by SelectSourceOntology
        /// after a connection change, and released by Dispose. Every run goes through it; while it
        /// is null a run only clears the previous result.
        /// </summary>
        private Generator _Generator;
        /// <summary>
        /// Passed to each Generator built in Init or SelectSourceOntology, and to the auxiliary
        /// engine's Dispose on failure; the selector path passes false instead.
        /// </summary>
        private bool _DisposeSourceEngineLicence;

        /// <summary>
        /// Picks the indexer configuration in the selector path, where RBS differs from the others,
        /// and is handed to the dialogs and the connection form.
        /// </summary>
        private RQSApp _App;

        /// <summary>
        /// Kept from Init only to be handed to the selector window each time it opens.
        /// </summary>
        private TransformationTab.SelectorWindow.SelectorTransformationWindow.FilterTransformations _filterTransformations;

        #endregion

        /// <summary>
        /// Pass-through to the view model. Init resets it to the Run label and
        /// SetContentButtonAndHeaderGroupBox may replace it, so a value set before Init is
        /// overwritten.
        /// </summary>
        public string HeaderMainGroupBox
        {
            get { return ViewModel.HeaderMainGroupBox; }
            set { ViewModel.HeaderMainGroupBox = value; }
        }

        /// <summary>
        /// Same pass-through as the header; the label follows the transformation's TypeExecution
        /// metadata.
        /// </summary>
        public string ContentRunButton
        {
            get { return ViewModel.ContentRunButton; }
            set { ViewModel.ContentRunButton = value; }
        }

        #region ctor

        public RunTestUserControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent because the text box exists only once the XAML tree
            // is built.
            this.SetFocusOnUIElement(InputText_ResponsiveTextBoxUserControl.TextBox);
        }
        #endregion

        #region public methods

        /// <summary>
        /// Entry point for a raw artifact: wraps it in a Transformation (even when it is null),
        /// builds the Generator and sets up visibility and commands. Returns whether the Generator
        /// was built; with a null artifact no Generator is attempted, so the result is simply
        /// whether dataStore was non-null.
        /// </summary>
        public bool Init(DataStore dataStore, Engine.Artifact Transformation, TransformationTab.SelectorWindow.SelectorTransformationWindow.FilterTransformations filterTransformations, bool allowToChangeTransformation = false, RQSApp app = RQSApp.KM, bool DisposeSourceEngineLicence = false)
        {
            bool flag = false;
            _App = app;
            _filterTransformations = filterTransformations;
            ViewModel.HeaderMainGroupBox = RunUserControlResources.RunGroupBox;
            ViewModel.ContentRunButton = RunUserControlResources.Run;
            _DisposeSourceEngineLicence = DisposeSourceEngineLicence;

            // A null store leaves _DataStore as it was, so an earlier store is reused.
            if (dataStore != null)
            {
                flag = true;
                _DataStore = dataStore;
            }

            ViewModel.Transformation = new Cake.DomainReuser.BLL.InverseIndexer.Transformation(Transformation);
            // Called after the Run defaults are set, so the labels stay Run when the artifact has
            // no TypeExecution metadata.
            SetContentButtonAndHeaderGroupBox();

            if (Transformation != null)
            {
                flag = true;
                Mouse.OverrideCursor = Cursors.Wait;

                // Model-generation artifacts take their inputs as terms in the token editor rather
                // than as free text, so the two input controls swap visibility.
                if (Transformation.ArtifactType != null &&
                    Transformation.ArtifactType == _DataStore.Engine.ModelGenerationArtifactType)
                {
                    InputText_ResponsiveTextBoxUserControl.Visibility = Visibility.Collapsed;
                    inputsFromModelGeneration.Visibility = Visibility.Visible;
                }
                else
                {
                    InputText_ResponsiveTextBoxUserControl.Visibility = Visibility.Visible;
                    inputsFromModelGeneration.Visibility = Visibility.Collapsed;
                }

                // A failure here is reported as a missing source database, and the user may choose
                // another connection. SelectSourceOntology may assign _Generator itself, which the
                // check below then sees. Its returned message is not shown on this path.
                try
                {
                    _Generator = new Generator(_DataStore, Transformation, Cake.DomainReuser.Properties.Settings.Default.InitialIndexerConfiguration, Cake.DomainReuser.Properties.Settings.Default.InitialRetrievalConfiguration, Cake.DomainReuser.Properties.Resources.ISEMPTY, _DisposeSourceEngineLicence);
                }
                catch (Exception ex)
                {
                    Mouse.OverrideCursor = null;
                    MessageBoxResult mes = System.Windows.MessageBox.Show(InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks.Resources.ResourcesManagmentPatternsLinks.SourceDataBaseNotFound, InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks.Resources.ResourcesManagmentPatternsLinks.ConnectionInfo, MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes);

                    if (mes == MessageBoxResult.Yes)
                    {
                        SelectSourceOntology();
                    }

                }

                // Clears the wait cursor on the success path, since the try block leaves it set.
                Mouse.OverrideCursor = null;

                // From here the return value depends only on whether a Generator exists,
                // overriding the earlier dataStore result.
                if (_Generator != null)
                {
                    flag = true;

                }
                else
                {
                    flag = false; ;
                }

                // A fixed transformation shows its summary box; otherwise the selector box is
                // shown so another can be picked.
                if (!allowToChangeTransformation)
                {
                    TransformationSelected_GroupBox.Visibility = Visibility.Visible;
                    SelectorTransformation_GroupBox.Visibility = Visibility.Hidden;
                }
                else
                {
                    TransformationSelected_GroupBox.Visibility = Visibility.Hidden;
                    SelectorTransformation_GroupBox.Visibility = Visibility.Visible;
                }

            }
            else
            {
                // Without a transformation the selector is offered and plain text input is the
                // default.
                TransformationSelected_GroupBox.Visibility = Visibility.Hidden;
                SelectorTransformation_GroupBox.Visibility = Visibility.Visible;

                InputText_ResponsiveTextBoxUserControl.Visibility = Visibility.Visible;
                inputsFromModelGeneration.Visibility = Visibility.Collapsed;
            }

            // The commands are assigned only in Init, so the buttons do nothing before it runs;
            // each call replaces them.
            ViewModel.SelectTransformationCommand = new DelegateCommand<object>((param) => { SelectTransformationCommandImplementation(param); });
            ViewModel.DeleteTransformationCommand = new DelegateCommand<object>((param) => { DeleteTransformationCommandImplementation(param); });
            ViewModel.GenerateRequirementCommand = new DelegateCommand<object>((param) => { GenerateRequirementCommandImplementation(param); });

            InputText_ResponsiveTextBoxUserControl.Focus();

            List<string> values = null;

            // A fresh collection on every call, filled from the Generator's declared inputs and
            // bound to the token editor. It stays empty when no Generator exists or
            // GetInputsAsString returns false.
            ViewModel.Terms = new ObservableCollection<IGenericContainer>();
            if (_Generator != null && _Generator.GetInputsAsString(ref values))
            {

                foreach (var term in values)
                {
                    ViewModel.Terms.Add(new GenericContainer(term));
                }
            }

            this.inputsFromModelGeneration.EditValue = ViewModel.Terms;

            return flag;
        }

        /// <summary>
        /// Variant for an already wrapped Transformation. It always tries to build a Generator,
        /// even for a null transformation, so it returns true exactly when the Generator was built,
        /// whatever dataStore was. It also sizes the input grid row to the visible input control.
        /// </summary>
        public bool Init(DataStore dataStore, BLL.InverseIndexer.Transformation Transformation, TransformationTab.SelectorWindow.SelectorTransformationWindow.FilterTransformations filterTransformations, bool allowToChangeTransformation = false, RQSApp app = RQSApp.KM, bool DisposeSourceEngineLicence = false)
        {
            bool flag = false;
            _App = app;
            _filterTransformations = filterTransformations;
            ViewModel.HeaderMainGroupBox = RunUserControlResources.RunGroupBox;
            ViewModel.ContentRunButton = RunUserControlResources.Run;

            if (dataStore != null)
            {
                flag = true;
                _DataStore = dataStore;
            }

            ViewModel.Transformation = Transformation;
            SetContentButtonAndHeaderGroupBox();
            _DisposeSourceEngineLicence = DisposeSourceEngineLicence;
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                _Generator = new Generator(_DataStore, Transformation, Cake.DomainReuser.Properties.Settings.Default.InitialIndexerConfiguration, Cake.DomainReuser.Properties.Settings.Default.InitialRetrievalConfiguration, Cake.DomainReuser.Properties.Resources.ISEMPTY, _DisposeSourceEngineLicence);
                Mouse.OverrideCursor = null;
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;

                // Here the message from SelectSourceOntology is shown; it is empty unless an
                // exception occurred inside it.
                MessageBoxResult mes = System.Windows.MessageBox.Show(InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks.Resources.ResourcesManagmentPatternsLinks.SourceDataBaseNotFound, InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks.Resources.ResourcesManagmentPatternsLinks.ConnectionInfo, MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes);

                if (mes == MessageBoxResult.Yes)
                {
                    var message = SelectSourceOntology();
                    MessageBox.Show(message, InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks.Resources.ResourcesManagmentPatternsLinks.ConnectionInfo, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }

            }
            if (_Generator != null)
            {
                flag = true;

            }
            else
            {
                flag = false; ;
            }


            ViewModel.SelectTransformationCommand = new DelegateCommand<object>((param) => { SelectTransformationCommandImplementation(param); });
            ViewModel.DeleteTransformationCommand = new DelegateCommand<object>((param) => { DeleteTransformationCommandImplementation(param); });
            ViewModel.GenerateRequirementCommand = new DelegateCommand<object>((param) => { GenerateRequirementCommandImplementation(param); });
            InputText_ResponsiveTextBoxUserControl.Focus();

            // Visibility is decided after the Generator and needs the artifact's type; a
            // transformation without an artifact is treated like none.
            if (Transformation != null && Transformation.Artifact != null)
            {

                if (Transformation.Artifact.ArtifactType != null &&
                    Transformation.Artifact.ArtifactType == _DataStore.Engine.ModelGenerationArtifactType)
                {
                    InputText_ResponsiveTextBoxUserControl.Visibility = Visibility.Collapsed;
                    inputsFromModelGeneration.Visibility = Visibility.Visible;
                    // Auto height lets the token editor take only the space it needs; the text box
                    // row gets a star height and fills the rest.
                    InputRowDefinition.Height = GridLength.Auto;
                }
                else
                {
                    InputText_ResponsiveTextBoxUserControl.Visibility = Visibility.Visible;
                    inputsFromModelGeneration.Visibility = Visibility.Collapsed;
                    InputRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                }

                // When changing is allowed and a transformation exists, both group boxes keep
                // their current visibility.
                if (!allowToChangeTransformation)
                {
                    TransformationSelected_GroupBox.Visibility = Visibility.Visible;
                    SelectorTransformation_GroupBox.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                TransformationSelected_GroupBox.Visibility = Visibility.Hidden;
                SelectorTransformation_GroupBox.Visibility = Visibility.Visible;
                InputText_ResponsiveTextBoxUserControl.Visibility = Visibility.Visible;
                inputsFromModelGeneration.Visibility = Visibility.Collapsed;
                InputRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }


            List<string> values = null;

            ViewModel.Terms = new ObservableCollection<IGenericContainer>();
            if (_Generator != null && _Generator.GetInputsAsString(ref values))
            {

                foreach (var term in values)
                {
                    ViewModel.Terms.Add(new GenericContainer(term));
                }
            }

            this.inputsFromModelGeneration.EditValue = ViewModel.Terms;
            return flag;
        }

        /// <summary>
        /// Releases only the Generator; the data store and its engine are not disposed here.
        /// </summary>
        public void Dispose()
        {
            if (_Generator != null)
            {
                _Generator.Dispose();
            }

        }

        #endregion

        #region private methods

        #region commands implementation

        /// <summary>
        /// Opens the selector with every artifact of the engine's slots-generation-and-translation
        /// type, or an empty list when the engine or type is missing. On OK with a selection, it
        /// replaces the transformation, refreshes the labels and builds a new Generator.
        /// </summary>
        public void SelectTransformationCommandImplementation(object obj)
        {
            TransformationTab.SelectorWindow.SelectorTransformationWindow w = new TransformationTab.SelectorWindow.SelectorTransformationWindow();
            List<Artifact> artifacts = null;

            if (_DataStore?.Engine?.SlotsGenerationAndTranslationArtifactType != null)
            {
                artifacts = _DataStore.Engine.SlotsGenerationAndTranslationArtifactType.Artifacts();
            }
            
            
            if (artifacts == null) artifacts = new List<Artifact>();

            w.Init(_DataStore, artifacts, _filterTransformations, _App);
            bool? result = w.ShowDialog();

            if (result == true && w.ArtifactSelected != null)
            {
                ViewModel.Transformation = new Cake.DomainReuser.BLL.InverseIndexer.Transformation(w.ArtifactSelected);
                SetContentButtonAndHeaderGroupBox();
                Mouse.OverrideCursor = Cursors.Wait;

                // RBS passes the literal indexer configuration 2; other apps use the saved
                // InitialIndexerConfiguration setting.
                if (_App == RQSApp.RBS)
                {
                    _Generator = new Generator(_DataStore, ViewModel.Transformation, 2, Cake.DomainReuser.Properties.Settings.Default.InitialRetrievalConfiguration, Cake.DomainReuser.Properties.Resources.ISEMPTY, false);
                }
                else
                {
                    _Generator = new Generator(_DataStore, ViewModel.Transformation, Cake.DomainReuser.Properties.Settings.Default.InitialIndexerConfiguration, Cake.DomainReuser.Properties.Settings.Default.InitialRetrievalConfiguration, Cake.DomainReuser.Properties.Resources.ISEMPTY, false);
                }
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Only the view model reference is cleared; _Generator stays as built for the previous
        /// transformation.
        /// </summary>
        public void DeleteTransformationCommandImplementation(object obj)
        {
            ViewModel.Transformation = null;
        }


        /// <summary>
        /// Handler of the Run button, also reached through Run(). With empty input it proceeds only
        /// for a model-generation transformation, whose inputs come from the token editor; with
        /// empty input and no transformation it carries on. The Generator's token lists are
        /// flattened by getStringResult and written to the result box.
        /// </summary>
        public void GenerateRequirementCommandImplementation(object obj)
        {
            if (String.IsNullOrEmpty(ViewModel.Input) && ViewModel.Transformation != null)
            {
                if (ViewModel.Transformation == null ||
                    ViewModel.Transformation.Artifact == null ||
                    ViewModel.Transformation.Artifact.ArtifactType == null ||
                    ViewModel.Transformation.Artifact.ArtifactType != _DataStore.Engine.ModelGenerationArtifactType)
                {
                    return;
                }
            }

            StringBuilder stCorrection = null;

            // The old list is cleared in place, so a caller still holding the list returned by
            // Run() sees it emptied. When no Generator exists, this cleared list stays in Result.
            if (ViewModel?.Result != null)
            {
                if (ViewModel?.Result.Count > 0)
                {
                    ViewModel.Result.Clear();
                }
            }
            int Errorcode = 0;
            if (_Generator != null)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                List<List<InputInfo>> result = null;

                if (ViewModel.Transformation != null &&
                    ViewModel.Transformation.Artifact != null &&
                    ViewModel.Transformation.Artifact.ArtifactType != null &&
                    ViewModel.Transformation.Artifact.ArtifactType == _DataStore.Engine.ModelGenerationArtifactType)
                {
                    // Model-generation runs pass an empty parameter list and no text, leaving the
                    // Generator to work from its own inputs.
                    List<Tuple<string, Pattern_SLOT>> WidthParameters = new List<Tuple<string, Pattern_SLOT>>();
                    result = _Generator.Generate(WidthParameters, null, true, ref stCorrection);
                }
                else
                {
                    // Text runs hand over the raw input; stCorrection and Errorcode are filled by
                    // the Generator but not read afterwards.
                    result = _Generator.Generate(ViewModel.Input, false, ref stCorrection, ref Errorcode);
                }
                ViewModel.Result = getStringResult(result);

                // The box is rebuilt by concatenating every result string with no separator;
                // getStringResult returns at most one string.
                Result_ResponsiveTextBoxUserControl.Text = string.Empty;

                //Foreach to be linked with the ReadOnlyRepsonsiveTextBoxUserControl
                foreach (string stResult in ViewModel.Result)
                {
                    Result_ResponsiveTextBoxUserControl.Text =  Result_ResponsiveTextBoxUserControl.Text + stResult;
                }
                //Uppercase the input data fetched from the textbox
                string cultureInvariantUppercase =  System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Result_ResponsiveTextBoxUserControl.Text);
                Mouse.OverrideCursor = null;
            }
        }

        // List of String! 
        public List<string> getStringResult(List<List<InputInfo>> ListListInputInfos)
        {
            #region new Version

            // Joins every token of every inner list into one sentence and returns it as a
            // one-element list, or an empty list when the outer list is null or empty. Tokens are
            // preceded by a space, except symbols, line breaks, a full stop and the capitalised
            // first token. Tokens with several candidates and none selected become the candidates
            // in braces.
            string strSentence = null;
            string strBuilder = null;
            string strCanditatesMoreThanOne = null;
            List<string> listResults = new List<string>();

            // Holds the original text of the last non-null token of the current inner list; if
            // that is a line break, the next inner list starts a new sentence.
            string ZaehlerWorte = string.Empty;

            // Set to 1 when a token is capitalised, so that token is appended without a leading
            // space.
            int skipZaehlerWorte = 0;

            // True at the start and after an inner list ending in a line break; only then is the
            // next first token capitalised.
            bool ChangeCaracterAtBeginingOfSentence = true;

            // Position within the current sentence; a full stop resets it to 0 and the next line
            // break list also resets it.
            int i = 0;
            if (ListListInputInfos != null && ListListInputInfos.Count > 0)
            {
                foreach (List<InputInfo> ListInputInfos in ListListInputInfos)
                {
                    if (ListInputInfos != null && ListInputInfos.Count > 0)
                    {
                        foreach (var inputInfo in ListInputInfos)
                        {
                            if (inputInfo != null)
                            {
                                ZaehlerWorte = inputInfo.InputText;



                                // Capitalises only when both hold. After a full stop i returns to
                                // 0 but the flag stays false, so the word after a full stop keeps
                                // its case.
                                if (i == 0 & ChangeCaracterAtBeginingOfSentence == true)
                                {
                                    inputInfo.InputText = FirstCharToUpper(inputInfo.InputText);
                                    skipZaehlerWorte = 1;
                                    ChangeCaracterAtBeginingOfSentence = false;
                                }


                                i += 1;
                                // A token with no selected candidate and two or more candidates
                                // shows all of them, each formatted by its own ToString; for
                                // example candidates a and b give {a, b}.
                                if (inputInfo.SelectedCandidate == null && inputInfo.Candidates != null && inputInfo.Candidates.Count() > 1)
                                {
                                    foreach (InputInfo canditate in inputInfo.Candidates)
                                    {
                                        if (canditate == inputInfo.Candidates.First())
                                        {
                                            strCanditatesMoreThanOne = canditate.ToString();
                                        }
                                        else
                                        {
                                            strCanditatesMoreThanOne = string.Format("{0}, {1}", strCanditatesMoreThanOne, canditate);
                                        }
                                    }
                                    strBuilder = string.Format("{0}{1}{2}", "{", strCanditatesMoreThanOne, "}");
                                }

                                if (inputInfo.SelectedCandidate == null && inputInfo.Candidates != null && inputInfo.Candidates.Count() > 1)

                                {
                                    // TrimStart drops the space added before the very first token,
                                    // since string.Format renders the null start as empty.
                                    strSentence = string.Format("{0} {1}", strSentence, strBuilder);
                                    strSentence = strSentence.TrimStart();
                                }
                                else
                                {

                                    // if symbol do not put space between symbol and before word 
                                    if (string.Compare(inputInfo.InputText, ".") == 0)
                                    {
                                        // Resetting i makes the condition below append the full
                                        // stop with no space before it.
                                        i = 0;
                                    }


                                    // Trace for tokens hello, world and a full stop: hello becomes
                                    // Hello with skipZaehlerWorte 1, giving "Hello". world has i 2
                                    // and gets a space, giving "Hello world". The full stop sets i
                                    // to 0 and is appended directly, giving "Hello world.".
                                    if (((inputInfo.InputTerm_Tag != null && inputInfo.InputTerm_Tag.InternalCode == _DataStore.Indexer.Repository.SymbolType.InternalCode) || i == 0 || string.Compare(inputInfo.InputText, Environment.NewLine) == 0) | skipZaehlerWorte == 1)
                                    {
                                        skipZaehlerWorte = 0;
                                        strSentence = string.Format("{0}{1}", strSentence, inputInfo.InputText);
                                    }
                                    else
                                    {
                                        strSentence = string.Format("{0} {1}", strSentence, inputInfo.InputText);
                                        strSentence = strSentence.TrimStart();
                                    }

                                }




                            }

                        }

                        // Checked once per inner list against its last token, so a line break in
                        // the middle of a list does not start a new capital.
                        if (string.Compare(ZaehlerWorte, Environment.NewLine) == 0)
                        {
                            ChangeCaracterAtBeginingOfSentence = true;
                            i = 0;
                        }
                    }
                }
                // Added once after all inner lists, so the list holds a single string; it is null
                // when every inner list was empty or held only null tokens.
                listResults.Add(strSentence);
            }

            return listResults;

            #endregion
        }




        /// <summary>
        /// Single-string form of the same conversion. The first token of each non-empty inner list
        /// is capitalised, tokens are joined with spaces except symbol-tagged ones, and a line
        /// break follows each list.
        /// </summary>
        public string getStringResult_OLD(List<List<InputInfo>> ListListInputInfos)
        {
            string strSentence = null;
            string strBuilder = null;
            string strCanditatesMoreThanOne = null;

            int i = 0;
            if (ListListInputInfos != null && ListListInputInfos.Count > 0)
            {
                foreach (List<InputInfo> ListInputInfos in ListListInputInfos)
                {
                    if (ListInputInfos != null && ListInputInfos.Count > 0)
                    {
                        // Reset per inner list, so every list starts with a capital.
                        i = 0;
                        foreach (var inputInfo in ListInputInfos)
                        {
                            if (i == 0)
                            {
                                inputInfo.InputText = FirstCharToUpper(inputInfo.InputText);
                            }
                            i += 1;
                            if (inputInfo.SelectedCandidate == null && inputInfo.Candidates != null && inputInfo.Candidates.Count() > 1)
                            {
                                foreach (InputInfo canditate in inputInfo.Candidates)
                                {
                                    if (canditate == inputInfo.Candidates.First())
                                    {
                                        strCanditatesMoreThanOne = canditate.ToString();
                                    }
                                    else
                                    {
                                        strCanditatesMoreThanOne = string.Format("{0}, {1}", strCanditatesMoreThanOne, canditate);
                                    }
                                }
                                strBuilder = string.Format("{0}{1}{2}", "{", strCanditatesMoreThanOne, "}");
                            }

                            if (inputInfo.SelectedCandidate == null && inputInfo.Candidates != null && inputInfo.Candidates.Count() > 1)
                            {
                                strSentence = string.Format("{0} {1}", strSentence, strBuilder);
                            }
                            else if (inputInfo.InputTerm_Tag != null && inputInfo.InputTerm_Tag.InternalCode == _DataStore.Indexer.Repository.SymbolType.InternalCode)
                            {
                                strSentence = string.Format("{0}{1}", strSentence, inputInfo.InputText);
                            }
                            else
                            {
                                strSentence = string.Format("{0} {1}", strSentence, inputInfo.InputText);
                            }
                        }
                        strSentence = strSentence + Environment.NewLine;
                    }
                }
            }
            // Removes the last two characters, the trailing Environment.NewLine, which is two
            // characters long on Windows.
            if (!string.IsNullOrEmpty(strSentence))
            { strSentence = strSentence.Remove(strSentence.Length - 2, 2); }

            return strSentence;
        }

        //Making the first character of string in Uppercase
        public static string FirstCharToUpper(string input)
        {
            // Null, empty and whitespace-only strings come back unchanged. Otherwise only the
            // first character is upper-cased with the current culture, for example hello world
            // gives Hello world.
            if (String.IsNullOrWhiteSpace(input))
                return input;
            return input.First().ToString().ToUpper() + String.Join("", input.Skip(1));
        }

        #endregion
        /// <summary>
        /// Sets the button and header labels from the first metadata tagged TypeExecution: 0 gives
        /// Generate and Generation, 1 gives Translate and Translation, any other value gives Run.
        /// Without such metadata the labels are left unchanged, so the selector path keeps the
        /// previous labels.
        /// </summary>
        private void SetContentButtonAndHeaderGroupBox()
        {
            if (ViewModel?.Transformation != null && ViewModel?.Transformation.Artifact != null)
            {
                // Contents are loaded first so that MetaDatas is filled before it is read.
                if (!ViewModel.Transformation.Artifact.IsLoaded)
                {
                    ViewModel?.Transformation.Artifact.LoadContentsForSimpleArtifacts();
                }

                if (ViewModel.Transformation.Artifact.MetaDatas != null && ViewModel.Transformation.Artifact.MetaDatas.Count > 0)
                {
                    foreach (var meta in ViewModel.Transformation.Artifact.MetaDatas)
                    {
                        if (String.Compare(meta.TagAsString, "TypeExecution") == 0)
                        {
                            if (meta.ValueAsInteger == 0)
                            {
                                ViewModel.ContentRunButton = RunUserControlResources.Generate;
                                ViewModel.HeaderMainGroupBox = RunUserControlResources.Generation;
                                break;
                            }
                            else if (meta.ValueAsInteger == 1)
                            {
                                ViewModel.ContentRunButton = RunUserControlResources.Translate;
                                ViewModel.HeaderMainGroupBox = RunUserControlResources.Translation;
                                break;
                            }
                            else
                            {
                                ViewModel.ContentRunButton = RunUserControlResources.Run;
                                ViewModel.HeaderMainGroupBox = RunUserControlResources.RunGroupBox;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty input is ignored, so this cannot clear the current input.
        /// </summary>
        public void SetInputText(string input)
        {
            if (ViewModel != null && !String.IsNullOrEmpty(input))
            {
                ViewModel.Input = input;
            }
        }

        /// <summary>
        /// Runs the same logic as the Run button and returns the view model's Result list, which is
        /// the previous result when the empty-input guard returns early.
        /// </summary>
        public List<string> Run()
        {
            this.GenerateRequirementCommandImplementation(null);

            return ViewModel.Result;
        }

        /// <summary>
        /// Replaces the result and the text box together, concatenated without separators as after
        /// a run; null or empty output leaves both unchanged.
        /// </summary>
        public void SetOutput(List<string> Output)
        {
            if (ViewModel != null && Output != null && Output.Count > 0)
            {
                ViewModel.Result = Output;
                this.Result_ResponsiveTextBoxUserControl.Text = string.Concat(Output);
            }
        }

        /// <summary>
        /// Sets only the view model's Result; the result text box is not rewritten.
        /// </summary>
        public void SetVisualResults(List<String> result)
        {
            if (result?.Count > 0)
            {
                this.ViewModel.Result = result;
            }
        }

        /// <returns>Return a string with message description</returns>
        public string SelectSourceOntology()
        {
            // Lets the user pick an indexer configuration, then a connection to another engine.
            // The stored connection string is replaced and the Generator rebuilt only when the new
            // connection has the stored connection's name and an IndexerConfig entry changed.
            // Returns an error message only when an exception occurs after an engine was opened,
            // otherwise an empty string.
            CAKEEngine engineAux = null;
            int ResultInternalCodeAux;
            Cake.Indexer.IndexerConfiguration ResultConfiguration = null;

            try
            {
                Cake.DomainReuser.Configuration.Configuration.Indexer.SelectIndexingConfigurations.SelectIndexingConfigurationsWindow w = new DomainReuser.Configuration.Configuration.Indexer.SelectIndexingConfigurations.SelectIndexingConfigurationsWindow(Cake.DomainReuser.Properties.Resources.knowledgeMANAGERIcon);
                w.SetIcon(_App);
                // Only configurations of the WithTreeBase type are offered.
                w.Init(_DataStore.Engine, Engine.Enums.ConfigurationType.WithTreeBase, false);
                bool? dr = w.ShowDialog();
                if (dr == true)
                {
                    // The chosen internal code drives both the connection form and the
                    // IndexerConfiguration loaded below.
                    ResultInternalCodeAux = w.SelectedInternalCode.InternalCode;
                    System.Windows.Forms.DialogResult ResultDgrRealConnection = System.Windows.Forms.DialogResult.None;

                    bool valAux = false;

                    RqsConnectionsDataSet.RqsConnectionsRow ResultRqsConnectionRow = null;

                    Program.GetAnotherEngineFromNewConnectionForm(
                                                        null,
                                                        true,
                                                        false,
                                                        false,
                                                        false,
                                                        _DataStore.Engine,
                                                        false, true,
                                                        ref engineAux,
                                                        ref ResultDgrRealConnection,
                                                        ref valAux,
                                                        ref ResultRqsConnectionRow,
                                                        ResultInternalCodeAux, 0, _App);

                    if (engineAux != null)
                    {
                        int ErrorCode = 0;

                        // The code is cast to byte for Load, so it must lie in 0 to 255 to reach
                        // the intended configuration.
                        ResultConfiguration = Cake.Indexer.IndexerConfiguration.Load(engineAux, (byte)ResultInternalCodeAux, out ErrorCode);

                        if (ResultConfiguration != null)
                        {

                            var _Indexer = new Cake.Indexer.Indexer(engineAux, ResultConfiguration);
                            //only change de last usage date
                            ResultRqsConnectionRow.LastUsageDate = (StaticFunctions.InverseIndexerStaticFunctions.GetConstantTime());


                            // The row, with its refreshed usage date, is serialised into the
                            // connection-string form kept in the artifact's Comments.
                            string NewStrConnection = RqsConnectionsDataSet.SerializeRqsConnectionV16_AsString(ResultRqsConnectionRow);


                            // Only a transformation that already stores a connection string in
                            // Comments is updated.
                            if (!String.IsNullOrWhiteSpace(ViewModel.Transformation?.Artifact?.Comments))
                            {

                                var ListMeta = _DataStore.Engine.get_MetasFromTag("IndexerConfig");
                                bool valAux2 = false;

                                if (ListMeta != null && ListMeta.Count > 0)
                                {
                                    //if we change meta, valAux2 must be true
                                    foreach (var item in ListMeta)
                                    {
                                        if (item.Artifact == ViewModel.Transformation.Artifact)
                                        {
                                            // Values are compared as text, so an entry already
                                            // equal to the chosen code leaves valAux2 false and
                                            // nothing is rewritten.
                                            if (String.Compare(item.Value.ToString(), ResultInternalCodeAux.ToString()) != 0)
                                            {
                                                item.ValueAsInteger = ResultInternalCodeAux;
                                                valAux2 = true;
                                            }
                                        }
                                    }
                                }
                                // Both conditions must hold: the new connection shares the stored
                                // connection's name, and at least one IndexerConfig entry of this
                                // artifact changed.
                                if (String.Compare(Cake.DomainReuser.BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionName(ViewModel.Transformation.Artifact.Comments), Cake.DomainReuser.BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionName(NewStrConnection)) == 0  && valAux2 == true)
                                {
                                    ViewModel.Transformation.Artifact.Comments = NewStrConnection;
                                    try
                                    {
                                        _Generator = new Generator(_DataStore, ViewModel.Transformation, Cake.DomainReuser.Properties.Settings.Default.InitialIndexerConfiguration, Cake.DomainReuser.Properties.Settings.Default.InitialRetrievalConfiguration, Cake.DomainReuser.Properties.Resources.ISEMPTY, _DisposeSourceEngineLicence);


                                    }
                                    catch (Exception ex)
                                    {

                                        // A failed rebuild is only logged, leaving _Generator as
                                        // it was.
                                        GenericLog.GetInstance().WriteException(ex);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // With an engine opened, it is disposed under a wait cursor and the exception text
                // is returned for the caller to show. Otherwise the error is shown here and an
                // empty string returned.
                if (engineAux != null)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    engineAux.Dispose(_DisposeSourceEngineLicence);
                    Mouse.OverrideCursor = null;
                    engineAux = null;

                    Cake.Engine.GenericLog.GetInstance().WriteException(ex);

                    return ex.Message;
                }
                else
                {
                    System.Windows.MessageBox.Show(Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks.Resources.ResourcesManagmentPatternsLinks.ErrorOpenWindow, Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks.Resources.ResourcesManagmentPatternsLinks.ConnectionInfo, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    Cake.Engine.GenericLog.GetInstance().WriteException(ex);
                }
            }

            // Also reached when either dialog is cancelled or no engine comes back.
            return string.Empty;
        }
        #endregion
    }
}
