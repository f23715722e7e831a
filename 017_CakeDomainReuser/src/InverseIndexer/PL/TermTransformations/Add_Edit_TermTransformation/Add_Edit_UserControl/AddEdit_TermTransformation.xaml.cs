/*
 * Code-behind for a WPF user control that edits a term transformation: an artifact with a name, a
 * description and a list of links, each pairing a source term with a target term from the target
 * engine. Init binds the control to a DataStore, calls Load to rebuild links from the artifact's
 * complex metas, and wires view-model commands that pick terms, choose or drop a separate source
 * ontology, and add, edit or remove links. The view model holds the shared state: target and
 * source engines, the link collection, removed links and the selected terms. Save writes that
 * state back as metas, deletes the metas of removed links and disposes any separate source engine,
 * so Init must run before any command or Save.
 */
namespace Cake.DomainReuser.InverseIndexer.PL.TermTransformations.Add_Edit_TermTransformation.Add_Edit_UserControl
{
    using Cake.DomainReuser.BLL;
    using Cake.DomainReuser.BLL.InverseIndexer;
    using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks;
    using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks.Resources;
    using Cake.Engine;
    using Cake.Engine.Enums;
    using KnowledgeManager.PL.Terminology;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AddEditTermTransformation.xaml
    /// </summary>
    public partial class AddEditTermTransformationUserControl : System.Windows.Controls.UserControl
    {
        #region Constants
        /// <summary>
        /// Separator GetSourceEngineUnsavedChanges uses to join the source engine's change
        /// descriptions, one per line, before they are shown in the save-changes dialog.
        /// </summary>
        private const string LineFeedCharacter = "\r\n";
        #endregion

        #region Attributes
        /// <summary>
        /// DataStore of the target engine, set by Init only when a non-null store is passed;
        /// target-term picking, and source-term picking while the source is the target engine, both
        /// browse through it.
        /// </summary>
        private DataStore _DataStore;
        /// <summary>
        /// Artifact being edited, or null for a new one. Init stores the caller's reference, Load
        /// may rewrite slot values in its metas, and Save creates a new Artifact here when it is
        /// still null, so after saving a new transformation this field holds the created artifact.
        /// </summary>
        private Artifact _TermTransformation;
        /// <summary>
        /// Complex metas whose source term Load could not resolve by id or by tag and name; each
        /// entry is the whole meta list of one link. Init recreates it empty before Load fills it,
        /// and it is public so callers can read it after Init.
        /// </summary>
        public List<List<Meta>> ListCompelxMetaToDelete;
        /// <summary>
        /// Messages built by GetMessageErrorLinkTerm for links Load dropped; each is added in the
        /// same step as the matching entry of ListCompelxMetaToDelete, so both lists grow together
        /// and share indices.
        /// </summary>
        public List<string> ErrorMessage;
        /// <summary>
        /// Passed as the argument of each Dispose call this control makes on a source engine.
        /// </summary>
        private bool _DisposeSoruceEngineLicence = false;
        /// <summary>
        /// RQS application value received by Init; the ontology chooser in
        /// SelectSourceOntologyCommandImplementation passes ALL_RQS_APPS rather than this value.
        /// </summary>
        private Core.Enums.RQSApp _app;
        #endregion

        #region Properties
        /// <summary>
        /// Exposes the control's BGTextBox binding group to the code that hosts this control.
        /// </summary>
        public System.Windows.Data.BindingGroup UserControlBG_Property
        {
            get { return BGTextBox; }
        }
        #endregion

        #region Constructor
        public AddEditTermTransformationUserControl()
        {
            this.InitializeComponent();

            // Requests keyboard focus for the name box through the UIElement extension method.
            Privara.Windows.UIElementExtensions.SetFocusOnUIElement(this, this.NameTextBox);
        }
        #endregion

        #region Methods public
        /// <summary>
        /// This method initialize all objects of the control
        /// </summary>
        /// <param name="dataSore">DataStore of the main enigne opend in the RQS</param>
        /// <param name="TermTransformation">Term Transformation that we want to edit, if this value is null then the termTransfomation that a new o we are going to edit will be create.</param>
        /// <returns></returns>
        public bool Init(DataStore dataSore, ref Artifact TermTransformation, Core.Enums.RQSApp app, bool DisposeSoruceEngineLicence = false)
        {
            // Result only reports whether a DataStore was given; the rest of the setup still runs
            // when it is null, leaving ViewModel.TargetEngine and the stored artifact as they were
            // before the call.
            bool Result = false;
            this._app = app;
            this._DisposeSoruceEngineLicence = DisposeSoruceEngineLicence;
            if (dataSore != null)
            {
                this._DataStore = dataSore;
                this.ViewModel.TargetEngine = dataSore.Engine;
                this._TermTransformation = TermTransformation;
                Result = true;
            }
            List<LinkBetweenTerms> CurrentTermsLinked = null;
            // Both lists are recreated before Load runs, because Load appends to them for every
            // link whose source term cannot be found; a second Init therefore starts with empty
            // lists.
            this.ListCompelxMetaToDelete = new List<List<Meta>>();

            this.ErrorMessage = new List<string>();

            CAKEEngine SourceEngine = null; ;
            CAKEEngine TargetEngine = this.ViewModel.TargetEngine;
            // Load starts with a null source engine and may open one engine per ontology key it
            // finds, disposing each before the next key, so on return SourceEngine is either null
            // or the target engine it fell back to. Example: an artifact whose only ontology key
            // is blank loads nothing and ends with Source = Target.
            this.Load(ref SourceEngine, ref TargetEngine, ref this._TermTransformation, out CurrentTermsLinked);
            // SourceEngine and SourceEngineAux are set in pairs here and in nearly every other
            // assignment in this file, so both refer to one engine.
            this.ViewModel.SourceEngine = SourceEngine;
            this.ViewModel.SourceEngineAux = SourceEngine;

            // A collection is created even when Load found no link, so later commands can add to
            // it directly.
            if (CurrentTermsLinked != null && CurrentTermsLinked.Count > 0)
            {
                this.ViewModel.CurrentTermsLinked = new System.Collections.ObjectModel.ObservableCollection<LinkBetweenTerms>(CurrentTermsLinked);
            }
            else
            {
                this.ViewModel.CurrentTermsLinked = new System.Collections.ObjectModel.ObservableCollection<LinkBetweenTerms>();
            }
            // Defaults before the artifact is read: no separate source ontology. They are only
            // switched on below when the artifact's Comments yields a non-blank connection name.
            this.ViewModel.SourceConnectionDB = string.Empty;
            this.ViewModel.UseDiferentSourceOntology = false;

            // For an existing artifact its id, name, description and Comments are copied into the
            // view model; Comments is treated as the connection XML of the separate source
            // ontology.
            if (this._TermTransformation != null)
            {
                this.ViewModel.Id = this._TermTransformation.InternalCode;
                this.ViewModel.NameTermTransformation = this._TermTransformation.Name;
                this.ViewModel.DescriptionTransformation = this.GetDescriptionFromMetadata();
                this.ViewModel.ConnectionXML = this._TermTransformation.Comments;
                if (!string.IsNullOrWhiteSpace(this._TermTransformation.Comments))
                {
                    this.ViewModel.SourceConnectionDB = InverseIndexerStaticFunctions.GetConnectionName(this._TermTransformation.Comments);
                    this.ViewModel.UseDiferentSourceOntology = true;
                    // A Comments value from which no connection name can be read counts as no
                    // separate ontology, so both settings fall back to their defaults. Example:
                    // non-blank Comments without a connection name leaves
                    // UseDiferentSourceOntology false and SourceConnectionDB empty.
                    if (string.IsNullOrWhiteSpace(this.ViewModel.SourceConnectionDB))
                    {
                        this.ViewModel.SourceConnectionDB = string.Empty;
                        this.ViewModel.UseDiferentSourceOntology = false;
                    }
                }
            }

            // With no other ontology chosen, source terms are picked from the target ontology.
            if (this.ViewModel.SourceEngine == null && !this.ViewModel.UseDiferentSourceOntology)
            {
                // If the artifact names a separate ontology this branch is skipped, and since Load
                // disposes the engines it opens, SourceEngine stays null; picking a source term
                // then shows the choose-ontology-first message until an ontology is chosen again.
                this.ViewModel.SourceEngine = this.ViewModel.TargetEngine;
                this.ViewModel.SourceEngineAux = this.ViewModel.TargetEngine;
            }

            // TargetConnectionDB shows the target engine's formatted connection string; it is left
            // unset when no DataStore or engine is available.
            if (this._DataStore != null && this._DataStore.Engine != null)
            {
                this.ViewModel.TargetConnectionDB = InverseIndexerStaticFunctions.GetConnectionStringFormated(this._DataStore.Engine);
            }
            // LinksDeleted collects links removed in this session; Save deletes their stored
            // metas, so it must start empty on each Init.
            this.ViewModel.LinksDeleted = new System.Collections.ObjectModel.ObservableCollection<LinkBetweenTerms>();

            // we inizilize the commands
            //
            this.ViewModel.SelectSourceOntologyCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(SelectSourceOntologyCommandImplementation);
            // Each command wraps one handler below; the ones built with a CanExecute_ method are
            // re-queried through RaiseCanExecuteChanged from the text-changed and grid-selection
            // handlers and at the end of add, edit and remove.
            this.ViewModel.DeleteSourceOntologyCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(DeleteSourceOntologyCommandImplementation);
            //
            this.ViewModel.SelectSourceTermCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(SelectSourceTermCommandImplementation);
            // CanExecute_DeleteSourceTerm_Click returns true in every case and clears the source
            // term text whenever it is evaluated with no source term selected.
            this.ViewModel.DeleteSourceTermCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(CanExecute_DeleteSourceTerm_Click, DeleteSourceTermCommandImplementation);
            //
            this.ViewModel.SelectTargetTermCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(SelectTargetTermCommandImplementation);
            this.ViewModel.DeleteTargetTermCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(DeleteTargetTermCommandImplementation);
            //
            this.ViewModel.AddLinkedTermsCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(CanExecute_AddButton_Click, AddLinkedTermsCommandImplementation);
            this.ViewModel.EditLinkedTermsCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(CanExecute_EditButton_Click, EditLinkedTermsCommandImplementation);
            this.ViewModel.RemoveLinkedTermsCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(CanExecute_RemoveButton_Click, RemoveLinkedTermsCommandImplementation);

            // events for the textbox
            //
            this.SourceTermRestrictionTextBox.TextChanged += SourceTermRestrictionTextBox_TextChanged;
            // The term text boxes and the grid selection trigger re-evaluation of the link
            // commands, since their enabled state depends on the selected terms and the selected
            // link.
            this.TargetTermRestrictionTextBox.TextChanged += TargetTermRestrictionTextBox_TextChanged;
            this.SourceTermsLinkedGridControl.SelectedItemChanged += SourceTermsLinkedGridControl_SelectedItemChanged;
            // The caret goes to the end of the name loaded from the artifact, and the description
            // limit reuses the view model's MaxNameLength.
            this.NameTextBox.CaretIndex = this.NameTextBox.Text.Length;
            this.Description_TextBox.TextBox.MaxLength = ViewModel.MaxNameLength;
            return Result;
        }

        /// <summary>
        /// Add is enabled only when both a source and a target term are chosen and no existing link
        /// pairs these two terms, compared with ==. Example: with link A→X in the list, choosing A
        /// and X disables Add, while A and Y enables it.
        /// </summary>
        bool CanExecute_AddButton_Click(object sender)
        {
            if (this.ViewModel != null && this.ViewModel.SelectedSourceTerm != null && this.ViewModel.SelectedTargetTerm != null && this.ViewModel.CurrentTermsLinked != null && this.ViewModel.CurrentTermsLinked.Where(objectDeMarin => objectDeMarin.SourceTerm == this.ViewModel.SelectedSourceTerm && objectDeMarin.TargetTerm == this.ViewModel.SelectedTargetTerm).Count() == 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// This method indicates if the edit method has to be active or not depending on the contents of the controls
        /// </summary>
        /// <param name="sender">Object of the event</param>
        /// <returns>if can execute true</returns>
        bool CanExecute_EditButton_Click(object sender)
        {
            // Edit needs a selected link plus both selected terms, because the edit copies those
            // two terms into the selected link.
            if (this.ViewModel != null && this.ViewModel.TermsLinkedSelected != null && this.ViewModel.SelectedSourceTerm != null && this.ViewModel.SelectedTargetTerm != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// This method indicates if the remove method has to be active or not depending on the contents of the controls
        /// </summary>
        /// <param name="sender">Object of the event</param>
        /// <returns>if can execute true</returns>
        bool CanExecute_RemoveButton_Click(object sender)
        {
            // Remove only needs a selected link.
            if (this.ViewModel != null && this.ViewModel.TermsLinkedSelected != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method indicates if the delete method for the source term.
        /// </summary>
        /// <param name="sender">Object of the event</param>
        /// <returns>if can execute true</returns>
        bool CanExecute_DeleteSourceTerm_Click(object sender)
        {
            if (this.ViewModel != null && this.ViewModel.SelectedSourceTerm == null)
            {
                this.SourceTermRestrictionTextBoxText.Text = string.Empty;
            }
            return true;
        }

        void SourceTermRestrictionTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Typing in either term box can change whether Add and Edit apply, so both commands
            // re-query their CanExecute methods.
            this.ViewModel.AddLinkedTermsCommand.RaiseCanExecuteChanged();
            this.ViewModel.EditLinkedTermsCommand.RaiseCanExecuteChanged();
        }
        void TargetTermRestrictionTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.ViewModel.AddLinkedTermsCommand.RaiseCanExecuteChanged();
            this.ViewModel.EditLinkedTermsCommand.RaiseCanExecuteChanged();
        }
        void SourceTermsLinkedGridControl_SelectedItemChanged(object sender, DevExpress.Xpf.Grid.SelectedItemChangedEventArgs e)
        {
            // A new grid selection changes TermsLinkedSelected, which Edit and Remove depend on,
            // so all three link commands are refreshed.
            this.ViewModel.AddLinkedTermsCommand.RaiseCanExecuteChanged();
            this.ViewModel.EditLinkedTermsCommand.RaiseCanExecuteChanged();
            this.ViewModel.RemoveLinkedTermsCommand.RaiseCanExecuteChanged();
        }

        void SelectSourceOntologyCommandImplementation(object obj)
        {
            // Declared outside the try so the catch block can dispose an engine the chooser opened
            // before failing.
            CAKEEngine SourceEngine = null;
            try
            {
                System.Windows.Forms.DialogResult dlgRes = System.Windows.Forms.DialogResult.None;
                bool UseDiferentPass = false;
                Cake.Engine.RqsConnectionsDataSet.RqsConnectionsRow Connection = null;

                // The connection chooser fills SourceEngine, the dialog result, the password flag
                // and the connection row through ref arguments; nothing changes unless it returns
                // true and also yields a non-null engine.
                if (Program.GetAnotherEngineFromNewConnectionForm(null, true, false, false, false, this.ViewModel.TargetEngine, false, true, ref SourceEngine, ref dlgRes, ref UseDiferentPass, ref Connection, 0, 0, Core.Enums.RQSApp.ALL_RQS_APPS))
                {
                    if (SourceEngine != null)
                    {
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        // The previous separate source engine is disposed before the view model
                        // points to the new one; when that engine has unsaved changes,
                        // DisposeSourceEngine first asks the user what to do with them.
                        this.DisposeSourceEngine();
                        this.ViewModel.SourceConnectionDB = Connection.ConnectionName;
                        // LastUsageDate is stamped before serialization so the stored XML carries
                        // it; that XML becomes ConnectionXML, which
                        // AddLinkedTermsCommandImplementation copies into each new link and Save
                        // writes into the Tag_Ontology of that link's metas.
                        Connection.LastUsageDate = Cake.DomainReuser.InverseIndexer.PL.StaticFunctions.InverseIndexerStaticFunctions.GetConstantTime();
                        this.ViewModel.ConnectionXML = Cake.Engine.RqsConnectionsDataSet.SerializeRqsConnectionV16_AsString(Connection);
                        this.ViewModel.UseDiferentSourceOntology = true;
                        this.ViewModel.SourceEngine = SourceEngine;
                        this.ViewModel.SourceEngineAux = SourceEngine;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure any engine the chooser opened is disposed unless it is the target
                // engine, then the source falls back to the target ontology and the error is shown
                // and logged.
                if (SourceEngine != this.ViewModel.TargetEngine)
                {
                    this.DisposeEngine(ref SourceEngine);
                }
                this.DisposeSourceEngine();
                this.ViewModel.SourceEngine = this.ViewModel.TargetEngine;
                this.ViewModel.UseDiferentSourceOntology = false;
                this.ViewModel.SourceConnectionDB = string.Empty;
                System.Windows.Input.Mouse.OverrideCursor = null;
                System.Windows.MessageBox.Show(ResourcesManagmentPatternsLinks.ErrorOpenWindow);
                GenericLog.GetInstance().WriteException(ex);
            }
            // Without a selected source term the source text box is cleared, whether or not an
            // ontology was chosen.
            if (this.ViewModel.SelectedSourceTerm == null)
            {
                this.SourceTermRestrictionTextBoxText.Text = string.Empty;
            }
            // Restores the normal cursor on every exit, including the paths that never set the
            // wait cursor.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
        void DeleteSourceOntologyCommandImplementation(object obj)
        {
            // Dropping the separate ontology disposes its engine, with the unsaved-changes prompt
            // when needed, and makes the target engine the source again; ConnectionXML is cleared
            // so links added next carry an empty connection XML.
            this.DisposeSourceEngine();
            this.ViewModel.UseDiferentSourceOntology = false;
            this.ViewModel.SourceConnectionDB = string.Empty;
            this.ViewModel.ConnectionXML = string.Empty;
            this.ViewModel.SourceEngine = this.ViewModel.TargetEngine;
            this.ViewModel.SourceEngineAux = this.ViewModel.TargetEngine;
        }
        void SelectSourceTermCommandImplementation(object obj)
        {
            if (this.ViewModel.SourceEngine != null)
            {
                DataStore localDataStore;
                // Terms from the target engine are picked through the control's own DataStore; any
                // other source engine is browsed through ViewModel.SourceDataStore.
                if (this.ViewModel.SourceEngine == this.ViewModel.TargetEngine)
                {
                    localDataStore = this._DataStore;
                }
                else
                {
                    localDataStore = this.ViewModel.SourceDataStore;
                }
                SelectTerm SelectTermForm = new SelectTerm();
                SelectTermForm.Init(localDataStore, null, null, true, false, false, false, false, null, false, false, null, false);
                // The source term is accepted only when the dialog ended with OK, returned a term
                // and the source engine is still set; the term's ToString is what the box
                // displays.
                if (SelectTermForm.ShowDialog() == System.Windows.Forms.DialogResult.OK && SelectTermForm.Term != null && this.ViewModel.SourceEngine != null)
                {
                    this.ViewModel.SelectedSourceTerm = SelectTermForm.Term;
                    this.SourceTermRestrictionTextBoxText.Text = SelectTermForm.Term.ToString();
                }
            }
            else if (this.ViewModel.UseDiferentSourceOntology == true)
            {
                // Reached when no source engine is loaded but a separate ontology is expected, for
                // example right after Init opened an artifact naming one; with no engine and no
                // separate ontology nothing happens.
                MessageBox.Show(TermTransformationResources.SelectFirstOntologyAndThenATerm, TermTransformationResources.Information, System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk, System.Windows.MessageBoxResult.OK);
            }
        }
        void DeleteSourceTermCommandImplementation(object obj)
        {
            this.ViewModel.SelectedSourceTerm = null;
            if (this.ViewModel.SelectedSourceTerm == null)
            {
                this.SourceTermRestrictionTextBoxText.Text = string.Empty;
            }
        }
        void SelectTargetTermCommandImplementation(object obj)
        {
            if (this._DataStore != null)
            {
                // Target terms always come from the control's DataStore, so nothing happens when
                // Init was given no store.
                SelectTerm SelectTermForm = new SelectTerm();
                SelectTermForm.Init(this._DataStore, null, null, true, false, false, false, false, null, false, false, null, false);
                if (SelectTermForm.ShowDialog() == System.Windows.Forms.DialogResult.OK && SelectTermForm.Term != null)
                {
                    this.ViewModel.SelectedTargetTerm = SelectTermForm.Term;
                    this.TargetTermRestrictionTextBoxText.Text = SelectTermForm.Term.ToString();
                }
            }


        }
        void DeleteTargetTermCommandImplementation(object obj)
        {
            this.ViewModel.SelectedTargetTerm = null;
            this.TargetTermRestrictionTextBoxText.Text = string.Empty;
        }
        void AddLinkedTermsCommandImplementation(object obj)
        {
            // A link is only built when both terms are chosen; Add is still re-queried at the end
            // so it turns off once the chosen pair exists in the list.
            if (this.ViewModel.SelectedSourceTerm != null && this.ViewModel.SelectedTargetTerm != null)
            {
                LinkBetweenTerms newLinkBetweenTerms;
                // Same-ontology links carry an empty connection XML and take both ontology labels
                // from formatted connection strings; links to a separate ontology carry
                // ConnectionXML and use its connection name as the source label, while the target
                // label stays the target connection string.
                if (this.ViewModel.UseDiferentSourceOntology == false)
                {
                    string sourceOntology = InverseIndexerStaticFunctions.GetConnectionStringFormated(this.ViewModel.SourceEngine);
                    string targetOntology = InverseIndexerStaticFunctions.GetConnectionStringFormated(this.ViewModel.TargetEngine);
                    newLinkBetweenTerms = new LinkBetweenTerms(this.ViewModel.SelectedSourceTerm, this.ViewModel.SelectedTargetTerm, string.Empty, new List<Meta>(), sourceOntology, targetOntology);
                }
                else
                {
                    string sourceOntology = InverseIndexerStaticFunctions.GetConnectionName(this.ViewModel.ConnectionXML);
                    string targetOntology = InverseIndexerStaticFunctions.GetConnectionStringFormated(this.ViewModel.TargetEngine);
                    newLinkBetweenTerms = new LinkBetweenTerms(this.ViewModel.SelectedSourceTerm, this.ViewModel.SelectedTargetTerm, this.ViewModel.ConnectionXML, new List<Meta>(), sourceOntology, targetOntology);
                }
                // Contains uses LinkBetweenTerms equality, so a pair already listed is not added
                // again. The new link starts with an empty meta list, which is how Save recognises
                // it as needing new metas, and it becomes TermsLinkedSelected.
                if (this.ViewModel.CurrentTermsLinked != null && newLinkBetweenTerms != null && !this.ViewModel.CurrentTermsLinked.Contains(newLinkBetweenTerms))
                {
                    this.ViewModel.CurrentTermsLinked.Add(newLinkBetweenTerms);
                    this.ViewModel.TermsLinkedSelected = this.ViewModel.CurrentTermsLinked.Last();
                }
            }
            this.ViewModel.AddLinkedTermsCommand.RaiseCanExecuteChanged();
        }
        void EditLinkedTermsCommandImplementation(object obj)
        {
            // Edit rewrites the selected link's terms in place and is skipped when either term is
            // missing.
            if (this.ViewModel.SelectedSourceTerm != null && this.ViewModel.SelectedTargetTerm != null)
            {
                if (this.ViewModel.TermsLinkedSelected != null)
                {
                    this.ViewModel.TermsLinkedSelected.SourceTerm = this.ViewModel.SelectedSourceTerm;
                    this.ViewModel.TermsLinkedSelected.TargetTerm = this.ViewModel.SelectedTargetTerm;

                    // When the edited link belongs to an ontology other than the current one, the
                    // current source engine is disposed unless it is the target engine, and the
                    // link's own ontology is loaded.
                    // This makes later term picks come from that ontology. If loading fails, only
                    // a log entry is written and SourceEngine may stay null.
                    if (!String.IsNullOrWhiteSpace(this.ViewModel.TermsLinkedSelected.ConnectionXML) && String.Compare(this.ViewModel.ConnectionXML, this.ViewModel.TermsLinkedSelected.ConnectionXML) != 0)
                    {
                        this.ViewModel.UseDiferentSourceOntology = true;
                        if (this.ViewModel.SourceEngine != null && this.ViewModel.SourceEngine != this.ViewModel.TargetEngine)
                        {
                            // Dispose is called directly here, not through DisposeSourceEngine, so
                            // the user is not asked about unsaved changes. SourceEngineAux is set
                            // below together with the newly loaded engine.
                            this.ViewModel.SourceEngine.Dispose(this._DisposeSoruceEngineLicence);
                            this.ViewModel.SourceEngine = null;
                        }
                        CAKEEngine TargetEngine = this.ViewModel.TargetEngine;
                        CAKEEngine SourceEngine = null;
                        string errorMsg = null;
                        if (!InverseIndexerStaticFunctions.LoadEngineFromString(this.ViewModel.TermsLinkedSelected.ConnectionXML, ref TargetEngine, ref SourceEngine, Properties.Settings.Default.InitialIndexerConfiguration, Properties.Settings.Default.InitialRetrievalConfiguration, ref errorMsg))
                        {
                            GenericLog.GetInstance().WriteEntry(errorMsg);
                        }
                        this.ViewModel.SourceEngine = SourceEngine;
                        this.ViewModel.SourceEngineAux = SourceEngine;
                    }
                }

                System.Collections.ObjectModel.ObservableCollection<LinkBetweenTerms> ObservableCollection = this.ViewModel.CurrentTermsLinked;
                // The link list is set to null and back to the same collection so bindings to
                // CurrentTermsLinked get a property change and re-read links whose terms were
                // changed in place; ObservableCollection raises no event for such edits.
                this.ViewModel.CurrentTermsLinked = null;
                this.ViewModel.CurrentTermsLinked = ObservableCollection;
            }
            this.ViewModel.EditLinkedTermsCommand.RaiseCanExecuteChanged();
        }
        void RemoveLinkedTermsCommandImplementation(object obj)
        {
            if (this.ViewModel.TermsLinkedSelected != null)
            {
                // NexIndex keeps the removed link's position so the selection moves to its
                // neighbour. Example: removing the last of three links (index 2) leaves two, 2 >=
                // 2, so index 1 is selected; removing index 0 selects the link that moved into
                // index 0.
                int NexIndex = 0;
                if (this.ViewModel.CurrentTermsLinked.Contains(this.ViewModel.TermsLinkedSelected))
                {
                    // The removed link goes to LinksDeleted so Save can delete its stored metas; a
                    // link added in this session has an empty meta list, so nothing is deleted for
                    // it.
                    if (this.ViewModel.LinksDeleted != null)
                    {
                        this.ViewModel.LinksDeleted.Add(this.ViewModel.TermsLinkedSelected);
                    }
                    NexIndex = this.ViewModel.CurrentTermsLinked.IndexOf(this.ViewModel.TermsLinkedSelected);
                    this.ViewModel.CurrentTermsLinked.Remove(this.ViewModel.TermsLinkedSelected);
                }

                // When the selected link was not in the list, NexIndex stays 0 and the first
                // remaining link is selected; an empty list clears the selection.
                if (this.ViewModel.CurrentTermsLinked != null && this.ViewModel.CurrentTermsLinked.Count > 0)
                {
                    if (NexIndex >= this.ViewModel.CurrentTermsLinked.Count)
                    {
                        NexIndex--;
                    }
                    this.ViewModel.TermsLinkedSelected = this.ViewModel.CurrentTermsLinked[NexIndex];
                }
                else
                {
                    this.ViewModel.TermsLinkedSelected = null;
                }
            }
            this.ViewModel.RemoveLinkedTermsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// This method Load from a Term Transformation all the linked terms of tit
        /// </summary>
        /// <param name="Source">Source engine where is the source term, if the engine is null the engine loaded will be the target engine</param>
        /// <param name="Target">Target engine where is the target term</param>
        /// <param name="TermTransformation">Transformation that we want to use whit the information for the load</param>
        /// <param name="Result">List of all Linked terms load from the Transformation</param>
        private void Load(ref CAKEEngine Source, ref CAKEEngine Target, ref Artifact TermTransformation, out List<LinkBetweenTerms> Result)
        {
            // Load rebuilds links from the artifact's complex metas, grouped by the ontology key
            // returned by GetComplexMetasGroubByOntology. Each inner list is one link whose metas
            // are told apart by AdditionalInfo: -4 source term id, -3 source term name, -2 term
            // tag id, -1 term tag name; the first meta's ValueAsTerm is the target term. The wait
            // cursor is shown while it runs.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            Result = new List<LinkBetweenTerms>();
            bool engineLoaded = false;
            Term SourceTerm = null;
            Term TargetTerm = null;
            Term_Tag Tag = null;
            LinkBetweenTerms currentPatternLinked = null;
            List<Meta> List = new List<Meta>();

            // A null artifact, as for a new transformation, yields an empty Result and opens no
            // engine.
            if (TermTransformation != null)
            {
                // Contents are loaded first because ComplexMetaProperties is read right after.
                if (!TermTransformation.IsLoaded)
                {
                    TermTransformation.LoadContentsForSimpleArtifacts();
                }
                if (TermTransformation.ComplexMetaProperties != null)
                {
                    Dictionary<string, List<List<Meta>>> ComplexMetasGroubByOntology = InverseIndexerStaticFunctions.GetComplexMetasGroubByOntology(TermTransformation);
                    if (ComplexMetasGroubByOntology != null && ComplexMetasGroubByOntology.Keys != null && ComplexMetasGroubByOntology.Keys.Count > 0)
                    {
                        string Ontology = string.Empty;
                        string Error = null;
                        // Each ontology key is handled on its own: its engine is loaded into
                        // Source, its links are resolved against it, and that engine is disposed
                        // at the end of the iteration, unless it is the target, before the next
                        // key loads.
                        foreach (string key in ComplexMetasGroubByOntology.Keys)
                        {
                            // Ontology is reset per key; it only becomes non-blank when the user
                            // picks a replacement ontology below, and then overrides the first
                            // meta's stored Tag_Ontology in each of the key's links.
                            Ontology = string.Empty;
                            // A blank key loads nothing, and Source falls back to Target below.
                            if (!string.IsNullOrWhiteSpace(key))
                            {
                                // LoadEngineFromString receives the target engine and the
                                // settings' initial indexer and retrieval configurations, and
                                // fills Source and Error by ref.
                                engineLoaded = InverseIndexerStaticFunctions.LoadEngineFromString(key, ref Target, ref Source, Properties.Settings.Default.InitialIndexerConfiguration, Properties.Settings.Default.InitialRetrievalConfiguration, ref Error);
                                if (!engineLoaded && !string.IsNullOrWhiteSpace(Error))
                                {
                                    string dris = InverseIndexerStaticFunctions.GetPathOfTheDBFromString(key);
                                    // The error text is split on single quotes to pull out a
                                    // quoted path. Example: a message of the form text 'path' text
                                    // splits into three parts and the middle one is kept; any
                                    // other shape keeps the whole message for the comparison
                                    // below.
                                    string[] partsFilename = Error.Split('\'');
                                    if (partsFilename != null && partsFilename.Count() == 3)
                                    {
                                        Error = partsFilename[1];
                                    }
                                    // Only an error naming exactly the key's database path counts
                                    // as a missing source database and lets the user choose
                                    // another ontology; any other failure is only logged, and
                                    // Source falls back to Target below if it is still null.
                                    if (String.Compare(Error, dris) == 0)
                                    {
                                        // The wait cursor is cleared before the question so the
                                        // dialog shows a normal pointer.
                                        System.Windows.Input.Mouse.OverrideCursor = null;
                                        if (MessageBox.Show(String.Format(ResourcesManagmentPatternsLinks.SourceDataBaseNotFound, dris), ResourcesManagmentPatternsLinks.ConnectionInfo, System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Asterisk, System.Windows.MessageBoxResult.Yes) == System.Windows.MessageBoxResult.Yes)
                                        {
                                            // Reuses the ontology chooser; its chosen engine
                                            // becomes Source and its connection XML becomes
                                            // Ontology, which is then written into the first meta
                                            // of each link under this key.
                                            this.SelectSourceOntologyCommandImplementation(null);
                                            Source = this.ViewModel.SourceEngine;
                                            Ontology = this.ViewModel.ConnectionXML;
                                        }
                                    }
                                    else
                                    {
                                        GenericLog.GetInstance().WriteEntry(Error);
                                    }
                                }
                            }
                            // A key without a loaded engine is resolved against the target engine.
                            if (Source == null)
                            {
                                Source = Target;
                            }
                            if (ComplexMetasGroubByOntology[key] != null && ComplexMetasGroubByOntology[key].Count > 0)
                            {
                                foreach (List<Meta> ComplexMeta in ComplexMetasGroubByOntology[key])
                                {
                                    if (ComplexMeta != null)
                                    {
                                        SourceTerm = null;
                                        Tag = null;
                                        TargetTerm = null;
                                        if (!string.IsNullOrWhiteSpace(Ontology))
                                        {
                                            // The replacement ontology chosen above is stored on
                                            // the first meta, so the rebuilt link receives it as
                                            // its connection XML.
                                            ComplexMeta.First().Tag_Ontology = Ontology;
                                        }
                                        if (ComplexMeta.First() != null && ComplexMeta.First().ValueAsTerm != null)
                                        {
                                            TargetTerm = ComplexMeta.First().ValueAsTerm;
                                        }
                                        // First() throws when a link has no meta with that
                                        // AdditionalInfo, so every link must hold all four slots;
                                        // that exception is not caught here and leaves Load.
                                        int SourceIdTermPattern = ComplexMeta.Where(item => item != null && item.AdditionalInfo == -4).First().TagAsInteger;
                                        string SourceTermPattern = ComplexMeta.Where(item => item != null && item.AdditionalInfo == -3).First().TagAsString;
                                        int SourceIdTermPatternTag = ComplexMeta.Where(item => item != null && item.AdditionalInfo == -2).First().TagAsInteger;
                                        string SourceTagPattern = ComplexMeta.Where(item => item != null && item.AdditionalInfo == -1).First().TagAsString;


                                        // Lookup order: term by stored id first; if that finds
                                        // nothing, tag by stored id, then tag by name, then term
                                        // by name within that tag. A failure at each step only
                                        // prints to the console and falls through to the next
                                        // step.
                                        try
                                        {
                                            SourceTerm = Source.TermFromCode(SourceIdTermPattern);
                                        }
                                        catch (Exception ex)
                                        {
                                            string messageError1 = this.GetMessageErrorLinkTerm(SourceTermPattern, SourceIdTermPattern, SourceIdTermPatternTag, SourceTagPattern, key, TargetTerm);
                                            if (!string.IsNullOrWhiteSpace(messageError1))
                                            {
                                                Console.WriteLine(messageError1);
                                            }
                                            Console.WriteLine(ex);
                                        }
                                        // SourceTerm, Tag and TargetTerm are declared outside the
                                        // loop and are reset at the start of each link, so no
                                        // value carries over from an earlier link.
                                        if (SourceTerm == null)
                                        {
                                            // The stored tag id is tried before the tag name, as
                                            // with the term.
                                            try
                                            {
                                                Tag = Source.Term_TagFromCode(SourceIdTermPatternTag);
                                            }
                                            catch (Exception ex)
                                            {
                                                string messageError2 = this.GetMessageErrorLinkTerm(SourceTermPattern, SourceIdTermPattern, SourceIdTermPatternTag, SourceTagPattern, key, TargetTerm);
                                                if (!string.IsNullOrWhiteSpace(messageError2))
                                                {
                                                    Console.WriteLine(messageError2);
                                                }
                                                Console.WriteLine(ex);
                                            }
                                            if (Tag == null)
                                            {
                                                try
                                                {
                                                    // The tag name lookup passes true as its second
                                                    // argument; when it finds a tag, its current code is
                                                    // written back into the link's meta at index 2.
                                                    Tag = Source.Term_TagFromName(SourceTagPattern, true);
                                                    if (Tag != null)
                                                    {
                                                        ComplexMeta[2].TagAsInteger = Tag.InternalCode;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    string messageError3 = this.GetMessageErrorLinkTerm(SourceTermPattern, SourceIdTermPattern, SourceIdTermPatternTag, SourceTagPattern, key, TargetTerm);

                                                    Console.WriteLine(messageError3);
                                                    Console.WriteLine(ex);
                                                }
                                            }
                                            // A name match needs both a non-blank stored name and
                                            // a tag; otherwise SourceTerm stays null and the link
                                            // is reported as missing.
                                            if (!string.IsNullOrWhiteSpace(SourceTermPattern) && Tag != null)
                                            {
                                                SourceTerm = Source.TermFromNameAndTermTag_OnlyName(SourceTermPattern, Tag, null);
                                            }
                                            if (SourceTerm != null)
                                            {
                                                // The found term's current code replaces the first
                                                // meta's TagAsInteger, so the link's metas carry the
                                                // code the term has now.
                                                ComplexMeta.First().TagAsInteger = SourceTerm.InternalCode;
                                                if (TargetTerm != null)
                                                {
                                                    // The source label is the connection name read from
                                                    // the first meta's Tag_Ontology, or Source's
                                                    // formatted connection string when none is read.
                                                    // Example: a link with an empty Tag_Ontology under a
                                                    // blank key has Source = Target, so both labels are
                                                    // the target connection string.
                                                    string sourceOntology = InverseIndexerStaticFunctions.GetConnectionName(ComplexMeta.First().Tag_Ontology);
                                                    if (string.IsNullOrWhiteSpace(sourceOntology))
                                                    {
                                                        sourceOntology = InverseIndexerStaticFunctions.GetConnectionStringFormated(Source);
                                                    }
                                                    string targetOntology = InverseIndexerStaticFunctions.GetConnectionStringFormated(this.ViewModel.TargetEngine);
                                                    currentPatternLinked = new LinkBetweenTerms(SourceTerm, TargetTerm, ComplexMeta.First().Tag_Ontology, ComplexMeta, sourceOntology, targetOntology);
                                                    // A link is only built when a target term exists,
                                                    // and equal links are added once.
                                                    if (currentPatternLinked != null && !Result.Contains(currentPatternLinked))
                                                    {
                                                        Result.Add(currentPatternLinked);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // An unresolved link is reported only when
                                                // GetMessageErrorLinkTerm returns text, that is when
                                                // some id, name or key was stored; a link with all
                                                // of these blank or zero is dropped without a
                                                // message.
                                                string messageError4 = this.GetMessageErrorLinkTerm(SourceTermPattern, SourceIdTermPattern, SourceIdTermPatternTag, SourceTagPattern, key, TargetTerm);
                                                if (!string.IsNullOrWhiteSpace(messageError4))
                                                {
                                                    this.ErrorMessage.Add(messageError4);
                                                    this.ListCompelxMetaToDelete.Add(ComplexMeta);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // When the id lookup succeeds,
                                            // UpdateSourceTermInfoInComplexMeta receives the
                                            // engine, the metas, the term and the key, and the
                                            // link is then built as in the name-lookup branch.
                                            InverseIndexerStaticFunctions.UpdateSourceTermInfoInComplexMeta(Source, ComplexMeta, SourceTerm, key);
                                            if (TargetTerm != null)
                                            {
                                                string sourceOntology = InverseIndexerStaticFunctions.GetConnectionName(ComplexMeta.First().Tag_Ontology);
                                                if (string.IsNullOrWhiteSpace(sourceOntology))
                                                {
                                                    sourceOntology = InverseIndexerStaticFunctions.GetConnectionStringFormated(Source);
                                                }
                                                string targetOntology = InverseIndexerStaticFunctions.GetConnectionStringFormated(this.ViewModel.TargetEngine);
                                                currentPatternLinked = new LinkBetweenTerms(SourceTerm, TargetTerm, ComplexMeta.First().Tag_Ontology, ComplexMeta, sourceOntology, targetOntology);
                                                if (currentPatternLinked != null && !Result.Contains(currentPatternLinked))
                                                {
                                                    Result.Add(currentPatternLinked);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Engines opened for a key are disposed after its links are built, and
                            // the view model is cleared too because the ontology chooser may have
                            // put that engine there; the target engine is never disposed here.
                            if (Source != null && Source != Target)
                            {
                                Source.Dispose(this._DisposeSoruceEngineLicence);
                                Source = null;
                                this.ViewModel.SourceEngine = null;
                                this.ViewModel.SourceEngineAux = null;
                            }
                        }
                    }

                }
            }
            System.Windows.Input.Mouse.OverrideCursor = null;
        }


        /// <summary>
        /// Method for get the description from the metadata of the term transformation, if term transformation is null or don't have description this method will return String.Empty
        /// </summary>
        /// <returns>The description of the term transformation</returns>
        string GetDescriptionFromMetadata()
        {
            string result = string.Empty;
            if (this._TermTransformation != null && this._TermTransformation.MetaDatas != null)
            {
                // Contents are loaded only when MetaDatas is already non-null and the artifact is
                // not loaded yet; the first meta tagged Description supplies the text, and a
                // missing one gives an empty string.
                if (!this._TermTransformation.IsLoaded)
                {
                    CakeIntegerDictionary<Artifact> termtransformations = null;
                    this._TermTransformation.LoadContents(false, false, ref termtransformations);
                }
                Meta metadata = this._TermTransformation.get_MetaDatasByTag("Description").FirstOrDefault();
                if (metadata != null)
                {
                    result = metadata.ValueAsString;
                }
            }


            return result;
        }

        /// <summary>
        /// Method for save all the changes of the user control
        /// </summary>
        /// All the information of the user control will be save in the term transformation
        public void Save()
        {
            // Save only works when a target engine exists. An existing artifact is renamed, loses
            // the metas of removed links, and gets its description, links and Author metas
            // updated; a new artifact is created with a description, four metas per link and an
            // Author meta. Both cases end with SaveIncremental and the release of any separate
            // source engine.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            if (this.ViewModel.TargetEngine != null)
            {
                if (this._TermTransformation != null)
                {
                    this._TermTransformation.Name = this.ViewModel.NameTermTransformation;
                    // Contents are loaded before any meta is read or deleted.
                    if (!this._TermTransformation.IsLoaded)
                    {
                        this._TermTransformation.LoadContentsForSimpleArtifacts();
                    }
                    if (this.ViewModel.LinksDeleted != null && this.ViewModel.LinksDeleted.Count > 0)
                    {

                        // Every meta of a removed link is deleted; links added and removed in the
                        // same session have no metas, so they cause no deletion.
                        foreach (LinkBetweenTerms itemLink in this.ViewModel.LinksDeleted)
                        {
                            if (itemLink.ComplexMeta != null && itemLink.ComplexMeta.Count > 0)
                            {
                                foreach (Meta meta in itemLink.ComplexMeta)
                                {
                                    meta.Delete();
                                }
                            }
                        }
                    }


                    // Update the description if the term transformation have one
                    bool Discription = false;
                    // The existing description meta is updated in place, matched by its tag's
                    // text, and one is created only when none exists; nothing is done when
                    // MetaDatas is null.
                    if (this._TermTransformation.MetaDatas != null)
                    {

                        foreach (Meta meta in this._TermTransformation.MetaDatas)
                        {
                            if (string.Compare(meta.Tag.ToString(), "Description") == 0)
                            {
                                meta.ValueAsString = this.ViewModel.DescriptionTransformation;
                                Discription = true;
                                break;
                            }
                        }
                        if (!Discription)
                        {
                            this.CreateMetaDescription();
                        }
                    }
                    if (this.ViewModel.CurrentTermsLinked != null && this.ViewModel.CurrentTermsLinked.Count > 0)
                    {

                        foreach (LinkBetweenTerms itemLink in this.ViewModel.CurrentTermsLinked)
                        {

                            // Only links without stored metadata, that is links added in this
                            // session, get new metas. Loaded links keep the metas they already
                            // have, which Load may have corrected in place, and those metas take
                            // the link's current terms.
                            if (itemLink.ComplexMeta != null && itemLink.ComplexMeta.Count == 0)
                            {
                                // A new complex id is shared by this link's four metas; each
                                // carries the target term and the link's connection XML, and
                                // AdditionalInfo marks its slot: -4 source term code, -3
                                // normalized name, -2 code of the term's Kind, -1 the Kind as
                                // text, the same slots Load reads back.
                                int id = Artifact.GetNewComplexMetaID(this._TermTransformation);
                                Meta meta1 = new Meta(this._TermTransformation);
                                Meta meta2 = new Meta(this._TermTransformation);
                                Meta meta3 = new Meta(this._TermTransformation);
                                Meta meta4 = new Meta(this._TermTransformation);
                                meta1.TagAsInteger = itemLink.SourceTerm.InternalCode;
                                meta1.OperationType = CAKEOperation.Include;
                                meta1.ValueAsTerm = itemLink.TargetTerm;
                                meta1.ComplexType = MetadataType.Link;
                                meta1.ComplexMetaID = id;
                                meta1.AdditionalInfo = -4;
                                meta1.Tag_Ontology = itemLink.ConnectionXML;

                                meta2.TagAsString = itemLink.SourceTerm.NormalizedName;
                                meta2.OperationType = CAKEOperation.Include;
                                meta2.ValueAsTerm = itemLink.TargetTerm;
                                meta2.ComplexType = MetadataType.Link;
                                meta2.ComplexMetaID = id;
                                meta2.AdditionalInfo = -3;
                                meta2.Tag_Ontology = itemLink.ConnectionXML;

                                meta3.TagAsInteger = itemLink.SourceTerm.Kind.InternalCode;
                                meta3.OperationType = CAKEOperation.Include;
                                meta3.ValueAsTerm = itemLink.TargetTerm;
                                meta3.ComplexType = MetadataType.Link;
                                meta3.ComplexMetaID = id;
                                meta3.AdditionalInfo = -2;
                                meta3.Tag_Ontology = itemLink.ConnectionXML;

                                meta4.TagAsString = itemLink.SourceTerm.Kind.ToString();
                                meta4.OperationType = CAKEOperation.Include;
                                meta4.ValueAsTerm = itemLink.TargetTerm;
                                meta4.ComplexType = MetadataType.Link;
                                meta4.ComplexMetaID = id;
                                meta4.AdditionalInfo = -1;
                                meta4.Tag_Ontology = itemLink.ConnectionXML;

                            }
                            else if (itemLink.ComplexMeta != null)
                            {
                                // Stored metas are matched to those same slots by AdditionalInfo;
                                // null entries are skipped, and metas with any other
                                // AdditionalInfo only take the new target term.
                                foreach (Meta storedMeta in itemLink.ComplexMeta)
                                {
                                    if (storedMeta == null)
                                    {
                                        continue;
                                    }
                                    storedMeta.ValueAsTerm = itemLink.TargetTerm;
                                    if (storedMeta.AdditionalInfo == -4)
                                    {
                                        storedMeta.TagAsInteger = itemLink.SourceTerm.InternalCode;
                                    }
                                    else if (storedMeta.AdditionalInfo == -3)
                                    {
                                        storedMeta.TagAsString = itemLink.SourceTerm.NormalizedName;
                                    }
                                    else if (storedMeta.AdditionalInfo == -2)
                                    {
                                        storedMeta.TagAsInteger = itemLink.SourceTerm.Kind.InternalCode;
                                    }
                                    else if (storedMeta.AdditionalInfo == -1)
                                    {
                                        storedMeta.TagAsString = itemLink.SourceTerm.Kind.ToString();
                                    }
                                }
                            }
                        }
                    }

                    if (this._TermTransformation.MetaDatas != null)
                    {
                        foreach (Meta meat in this._TermTransformation.MetaDatas)
                        {
                            // Every meta tagged Author is set to the active user's name, not only
                            // the first one.
                            if (meat.Tag.ToString().Equals("Author"))
                            {
                                meat.ValueAsString = this.ViewModel.TargetEngine.ActiveUser.Name;
                            }
                        }
                    }

                }
                else
                {
                    // A new artifact takes the target engine's term generation and translation
                    // artifact type and its working language.
                    ArtifactType termtransformationtype = this.ViewModel.TargetEngine.TermsGenerationAndTranslationArtifactType;
                    Meta Author = null;
                    // A blank name in the view model is replaced with the name box text.
                    if (string.IsNullOrWhiteSpace(this.ViewModel.NameTermTransformation))
                    {
                        this.ViewModel.NameTermTransformation = this.NameTextBox.Text;
                    }

                    this._TermTransformation = new Artifact(this.ViewModel.TargetEngine, this.ViewModel.NameTermTransformation, termtransformationtype, string.Empty, null, this.ViewModel.TargetEngine.WorkingLanguage, false, null, false);
                    // The description meta is created right after the artifact, before any link
                    // metas.
                    this.CreateMetaDescription();
                    int ComplexMetaID = (from meta1 in this._TermTransformation.MetaProperties.Cast<Meta>()
                                         orderby meta1.ComplexMetaID descending
                                         select meta1.ComplexMetaID).FirstOrDefault() ?? 0;
                    if (this.ViewModel.CurrentTermsLinked != null && this.ViewModel.CurrentTermsLinked.Count > 0)
                    {

                        foreach (LinkBetweenTerms itemLink in this.ViewModel.CurrentTermsLinked)
                        {
                            // A new complex id is requested per link, and its four metas use the
                            // same slot layout by AdditionalInfo as for new links on an existing
                            // artifact.
                            ComplexMetaID = Artifact.GetNewComplexMetaID(this._TermTransformation);
                            Meta meta1 = new Meta(this._TermTransformation);
                            Meta meta2 = new Meta(this._TermTransformation);
                            Meta meta3 = new Meta(this._TermTransformation);
                            Meta meta4 = new Meta(this._TermTransformation);
                            meta1.TagAsInteger = itemLink.SourceTerm.InternalCode;
                            meta1.ValueAsTerm = itemLink.TargetTerm;
                            meta1.ComplexType = MetadataType.Link;
                            meta1.ComplexMetaID = ComplexMetaID;
                            meta1.AdditionalInfo = -4;
                            meta1.Tag_Ontology = itemLink.ConnectionXML;

                            meta2.TagAsString = itemLink.SourceTerm.NormalizedName;
                            meta2.ValueAsTerm = itemLink.TargetTerm;
                            meta2.ComplexType = MetadataType.Link;
                            meta2.ComplexMetaID = ComplexMetaID;
                            meta2.AdditionalInfo = -3;
                            meta2.Tag_Ontology = itemLink.ConnectionXML;

                            meta3.TagAsInteger = itemLink.SourceTerm.Kind.InternalCode;
                            meta3.ValueAsTerm = itemLink.TargetTerm;
                            meta3.ComplexType = MetadataType.Link;
                            meta3.ComplexMetaID = ComplexMetaID;
                            meta3.AdditionalInfo = -2;
                            meta3.Tag_Ontology = itemLink.ConnectionXML;

                            meta4.TagAsString = itemLink.SourceTerm.Kind.ToString();
                            meta4.ValueAsTerm = itemLink.TargetTerm;
                            meta4.ComplexType = MetadataType.Link;
                            meta4.ComplexMetaID = ComplexMetaID;
                            meta4.AdditionalInfo = -1;
                            meta4.Tag_Ontology = itemLink.ConnectionXML;
                        }
                    }
                    // The Author meta records the name of the target engine's active user.
                    Author = new Meta(this._TermTransformation, false, "Author", this.ViewModel.TargetEngine.ActiveUser.Name, CAKEOperation.Include, null);

                }

                if (this._TermTransformation != null)
                {
                    // One SaveIncremental call follows all the meta changes above.
                    this._TermTransformation.SaveIncremental();
                }
                // The separate source engine is released after saving; if it has unsaved changes
                // the user is asked first.
                this.DisposeSourceEngine();
            }

            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// This method create a new metadata description.
        /// </summary>
        /// <returns>if the meta data is created true else false.</returns>
        private bool CreateMetaDescription()
        {
            bool Result = false;
            string description = string.Empty;
            Meta metadata = null;

            description = this.ViewModel.DescriptionTransformation;

            // Builds a Description meta on the artifact from the view model text and reports
            // whether one was built, which is false only when there is no artifact.
            if (this._TermTransformation != null)
            {
                metadata = new Meta(this._TermTransformation, false, "Description", description);
            }

            Result = metadata != null;
            return Result;

        }

        /// <summary>
        /// event when the selection in the grid is change
        /// </summary>
        /// <param name="sender">object tht fire the event</param>
        /// <param name="e">information of the event</param>
        private void SourcePatternSlotGridControl_SelectionChanged(object sender, global::DevExpress.Xpf.Grid.GridSelectionChangedEventArgs e)
        {
            // Selecting a link copies its terms into both text boxes and into the selected terms,
            // so Edit and Add then start from that link.
            if (this.ViewModel.TermsLinkedSelected != null)
            {
                this.SourceTermRestrictionTextBoxText.Text = this.ViewModel.TermsLinkedSelected.SourceTerm.ToString();
                this.TargetTermRestrictionTextBoxText.Text = this.ViewModel.TermsLinkedSelected.TargetTerm.ToString();
                this.ViewModel.SelectedSourceTerm = this.ViewModel.TermsLinkedSelected.SourceTerm;
                this.ViewModel.SelectedTargetTerm = this.ViewModel.TermsLinkedSelected.TargetTerm;
            }


        }

        /// <summary>
        /// Method for clear the Cake engine
        /// </summary>
        /// <param name="Engine">Engine that we want to clear</param>
        private void DisposeEngine(ref CAKEEngine Engine)
        {
            // Disposes an engine other than the target one and clears the caller's variable
            // through ref; null and the target engine are left alone.
            if (Engine != null && Engine != this.ViewModel.TargetEngine)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                Engine.Dispose(this._DisposeSoruceEngineLicence);
                System.Windows.Input.Mouse.OverrideCursor = null;
                Engine = null;
            }
        }
        /// <summary>
        /// Method for clear the source Cake engine
        /// </summary>
        private void DisposeSourceEngine()
        {
            // Only a separate source engine is released; when the source is the target engine
            // nothing happens.
            if (this.ViewModel.SourceEngine != null && this.ViewModel.SourceEngine != this.ViewModel.TargetEngine)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                string textChangesEngine = string.Empty;

                // With unsaved changes the user chooses Yes to save, No to discard or Cancel to
                // keep the engine open and referenced; without changes both references are
                // disposed and cleared at once.
                if (this.GetSourceEngineUnsavedChanges(ref textChangesEngine))
                {
                    // Display changes saving form
                    ExitApplicationQuestion q = new ExitApplicationQuestion(false);

                    q.Init(this.ViewModel.SourceDataStore, textChangesEngine, false, string.Empty, true);
                    // The wait cursor is removed while the modal dialog is shown.
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    System.Windows.Forms.DialogResult q_res = q.ShowDialog();
                    if (q_res == System.Windows.Forms.DialogResult.Yes)
                    {       // Yes
                        this.ViewModel.SourceEngine.Save();
                        // After saving, the link list is reassigned through null so bindings
                        // re-read it, then both source engine references are disposed and cleared.
                        System.Collections.ObjectModel.ObservableCollection<LinkBetweenTerms> TermsLinked = this.ViewModel.CurrentTermsLinked;
                        this.ViewModel.CurrentTermsLinked = null;
                        this.ViewModel.CurrentTermsLinked = TermsLinked;
                        this.ViewModel.SourceEngine.Dispose(this._DisposeSoruceEngineLicence);
                        this.ViewModel.SourceEngineAux.Dispose(this._DisposeSoruceEngineLicence);
                        this.ViewModel.SourceEngine = null;
                        this.ViewModel.SourceEngineAux = null;
                    }
                    else if (q_res == System.Windows.Forms.DialogResult.No)
                    {
                        if (this.ViewModel.CurrentTermsLinked != null)
                        {
                            // When discarding, links whose source term is in the NewDeleted state
                            // are removed first; the loop runs over a ToList copy so removing
                            // items from the collection does not disturb it.
                            foreach (LinkBetweenTerms objectDeMarin in this.ViewModel.CurrentTermsLinked.ToList())
                            {
                                if (objectDeMarin != null && objectDeMarin.SourceTerm != null && objectDeMarin.SourceTerm.State == CAKEElementState.NewDeleted)
                                {
                                    this.ViewModel.CurrentTermsLinked.Remove(objectDeMarin);
                                }
                            }
                        }

                        this.ViewModel.SourceEngine.Dispose(this._DisposeSoruceEngineLicence);
                        this.ViewModel.SourceEngineAux.Dispose(this._DisposeSoruceEngineLicence);
                        this.ViewModel.SourceEngine = null;
                        this.ViewModel.SourceEngineAux = null;
                    }
                    else if (q_res == System.Windows.Forms.DialogResult.Cancel)
                    {

                    }
                }
                else
                {
                    this.ViewModel.SourceEngine.Dispose(this._DisposeSoruceEngineLicence);
                    this.ViewModel.SourceEngineAux.Dispose(this._DisposeSoruceEngineLicence);
                    this.ViewModel.SourceEngine = null;
                    this.ViewModel.SourceEngineAux = null;
                }
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Method for the generation of an error if the term to reuse was not found.
        /// </summary>
        /// <param name="NameTerm">Name of the term that was not found.</param>
        /// <param name="idTerm">Id of the term that was not found.</param>
        /// <param name="idTermTag">Tag id of the term that was not found.</param>
        /// <param name="TermTag">Tag of the term that was not found</param>
        /// <param name="Ontology">Ontology of the term that was not found.</param>
        /// <param name="TargetTerm">Target term linked with the term that was not found.</param>
        /// <returns>if the problem don't exist null else the description of the error</returns>
        private string GetMessageErrorLinkTerm(string NameTerm, int idTerm, int idTermTag, string TermTag, string Ontology, Term TargetTerm)
        {
            // Returns null when nothing identifies the term: no name, no tag name, no key and both
            // ids zero. Otherwise it builds multi-line text: the not-found and description
            // headers, then one tab-indented line per known item. Example: name "x", id 12 and tag
            // id 0 give lines for the name and the id only, then lines for the connection name and
            // target term when present.
            string Result = null;
            if (string.IsNullOrWhiteSpace(NameTerm) && string.IsNullOrWhiteSpace(TermTag) && string.IsNullOrWhiteSpace(Ontology) && idTerm == 0 && idTermTag == 0)

            {
                Result = null;
            }
            else
            {

                Result = string.Format("{0}{1}", TermTransformationResources.TermNotFound, Environment.NewLine);
                Result = string.Format("{0}{1}{2}", Result, TermTransformationResources.Description1, Environment.NewLine);

                if (!string.IsNullOrWhiteSpace(NameTerm))
                {
                    Result = string.Format("{0}{1}{2} {3}{4}{5}{6}", Result, '\t', TermTransformationResources.InfoTerm3, '"', NameTerm, '"', Environment.NewLine);
                }
                if (idTerm != 0)
                {
                    Result = string.Format("{0}{1}{2} {3}{4}", Result, '\t', TermTransformationResources.InfoTerm2, idTerm, Environment.NewLine);
                }
                if (idTermTag != 0)
                {
                    Result = string.Format("{0}{1}{2} {3}{4}", Result, '\t', TermTransformationResources.InfoTerm4, idTermTag, Environment.NewLine);
                }
                if (!string.IsNullOrWhiteSpace(TermTag))
                {
                    Result = string.Format("{0}{1}{2} {3}{4}{5}{6}", Result, '\t', TermTransformationResources.InfoTerm5, '"', TermTag, '"', Environment.NewLine);
                }
                // The ontology key is shown by its connection name; a key from which no name can
                // be read adds no line.
                string ConnectionName = InverseIndexerStaticFunctions.GetConnectionName(Ontology);
                if (!string.IsNullOrWhiteSpace(ConnectionName))
                {
                    Result = string.Format("{0}{1}{2} {3}{4}{5}{6}", Result, '\t', TermTransformationResources.InfoTerm6, '"', ConnectionName, '"', Environment.NewLine);
                }
                if (TargetTerm != null)
                {
                    Result = string.Format("{0}{1}{2} {3}{4}", Result, '\t', TermTransformationResources.InfoTerm7, TargetTerm.ToString(), Environment.NewLine);
                }
            }
            return Result;

        }


        /// <summary>
        /// This method is used to get a string that informs if source engine has unsaved changes
        /// </summary>
        /// <param name="textChangesEngine">string </param>
        /// <returns></returns>
        private bool GetSourceEngineUnsavedChanges(ref string textChangesEngine)
        {
            // Returns true whenever the source DataStore reports changes, even when it gives no
            // description lines; textChangesEngine then becomes those lines joined with
            // LineFeedCharacter. Example: lines A and B give A, CR LF, B. Without reported changes
            // the text is left as passed in.
            bool Result = false;
            List<Cake.Engine.Enums.EntityName> ChangesInEngine = null;
            List<string> AdditionalinformationInEngine = null;
            if (this.ViewModel.SourceDataStore.ChangesInEngine(ref ChangesInEngine, ref AdditionalinformationInEngine))
            {
                textChangesEngine = string.Empty;

                if (AdditionalinformationInEngine != null && AdditionalinformationInEngine.Count > 0)
                {

                    StringBuilder strBuselocalizedQuestions = new StringBuilder();
                    strBuselocalizedQuestions.Append(string.Join(LineFeedCharacter, AdditionalinformationInEngine.ToArray()));
                    textChangesEngine = strBuselocalizedQuestions.ToString();
                }

                Result = true;
            }
            return Result;
        }
        #endregion
    }
}
