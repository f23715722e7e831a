/*
 * Shows the details of one selected thesaurus term in a WinForms user control. A read-only name
 * box and tag box sit at the top, a toolbar of option buttons sits below them, and a placeholder
 * panel holds one child control at a time. Each option method builds a fresh child, wires its
 * events to handlers that re-raise them on this control's own public events, and passes it to
 * ChangeOption, which swaps it into the panel and checks its button. An Init overload must run
 * first. After that, ChangeTerm and the Update methods keep the children in step with the selected
 * KE, and Accept saves edits to the name and advanced fields through the vocabulary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brushes = System.Drawing.Brushes;
using colors = System.Drawing.Color;
using pens = System.Drawing.Pens;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Terminology;
using KnowledgeManager.PL.Thesaurus;
using KnowledgeManager.PL.Base;
using Cake.DomainReuser.Properties;
using System.ComponentModel;
using Cake.Utilities;
using Cake.ThesaurusLibrary;
using Trace = System.Diagnostics.Trace;
using System.Drawing;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Models;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties;
using KnowledgeManager.PL.Patterns.MetaProperties;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Terms;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Relationships;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Images;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Suggestions;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus
{
    /// <summary>
    /// The dataStore, engine, localizedErrorMessages, errorProvider1, toolTip1 and the
    /// error-message helpers used below come from KnowledgeManagerBaseUserControl, and its Init
    /// must succeed before any of them are used here.
    /// </summary>
    public class TermThesaurusDetails : KnowledgeManagerBaseUserControl
    {
        #region Delegates

        /// <summary>
        /// Returns whether the host accepted the merge, with cancel as a separate out flag. The
        /// forwarding handlers in this control return false with cancel false when nobody has
        /// subscribed.
        /// </summary>
        public delegate bool MergeTermsEventHandler(KE sourceKE, KE destinationKE, out bool cancel);
        public delegate bool MergeTerm_FromDragVocabularyEventHandler(Term draggedTerm, Term selectedTerm, out bool cancel);
        /// <summary>
        /// Carries the breadcrumb path of KEs plus the index of the item the user picked in it. The
        /// general child raises it, and this control re-raises it unchanged.
        /// </summary>
        public delegate void NavigateBreadCrumbInTree(List<Cake.Engine.KE> path, int termIndex);
        public delegate void UpdateRSHPInTree(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship, bool buttonRelationships);
        /// <summary>
        /// The first argument is always this control's _selectedKE when raised from here. The flags
        /// tell the host whether to open the edit form and whether the term became another existing
        /// term, which is then given as modifierTerm.
        /// </summary>
        public delegate void UpdateFormAfterEditEventHandler(KE editingKE, bool openEditForm, bool changeTermFromOtherTermInOntology, Term modifierTerm);
        public delegate void SelectTerm(Term term);
        public delegate void OpenFormTerm(Term openFormTerm);
        public delegate void UpdateSynonymForOperationReplaceInTree(KE synonymKE);
        public delegate void RefreshPendingSuggestionsEventHandler(object sender, SuggestionType suggestionType);
        public delegate void AddOrDeleteSubArtifactInTermEventHandler(KE originalKEToDrawArtifactContent, bool delete);
        public delegate void ModifySizeDetailsTermEventHandler();
        #endregion

        #region Events

        /// <summary>
        /// Raised from relationships_UpdateRSHP for both the general child and the relationships
        /// child, so the host tree learns of relationship changes from either one.
        /// </summary>
        public event UpdateRSHPInTree UpdateRSHP;
        public event UpdateSynonymForOperationReplaceInTree UpdateSynonym;
        public event NavigateBreadCrumbInTree NavigateBreadCrumb;
        public event MergeTermsEventHandler MergeTerms_WithPreview;
        public event MergeTerm_FromDragVocabularyEventHandler MergeTerm_FromDragVocabulary;
        public event OpenFormTerm OpenForm;
        /// <summary>
        /// Raised after a successful Accept and whenever the general or advanced-edition child
        /// reports an edit.
        /// </summary>
        public event UpdateFormAfterEditEventHandler UpdateFormAfterEdit;
        public event SelectTerm TermSelected;
        /// <summary>
        /// Passed straight into the relationships child as a new delegate. That delegate wraps the
        /// subscribers present at that moment, so handlers added to this event later are not
        /// reached through that child.
        /// </summary>
        public event RefreshPendingSuggestionsEventHandler OnRefreshPendingSuggestions;
        public event AddOrDeleteSubArtifactInTermEventHandler AddOrDeleteSubArtifactInTerm;
        /// <summary>
        /// Raised after the advanced, image or metaproperties child is shown, so the host can
        /// resize the panel holding this control.
        /// </summary>
        public event ModifySizeDetailsTermEventHandler ModifySizeDetailsTerm;
        #endregion

        #region Fields

        /// <summary>
        /// The child now in the panel, if it implements IThesaurusTermControl. ChangeTerm forwards
        /// term changes only to this child. ChangeOption resets it to null when the new child does
        /// not implement the interface.
        /// </summary>
        IThesaurusTermControl termDetails;
        /// <summary>
        /// The term being shown. Every option method passes it to the child it builds. Setting it
        /// through SelectedKE does not refresh anything; ChangeTerm is what updates the UI.
        /// </summary>
        KE _selectedKE;
        General general;
        Relationships.Relationships relationships;
        TermSuggestions suggestions;
        Synonyms synonyms;
        TermEditionForThesaurusUserControl termEditionUserControl;
        MergeTermsFromVocabulary fusionTerms;
        TermModel modelTerm;
        ImageContentUserControl imageTerm;

        MetapropertiesUserControl metapropertiesTerm;

        /// <summary>
        /// Set only by the three-flag Init. ChangeTerm reads these flags to choose the first child,
        /// and ShowMetaproperties derives one of its Init arguments from them.
        /// </summary>
        bool _showMetaproperties = false;
        bool _showModels = false;

        /// <summary>
        /// Horizontal gap, in pixels, between the right edge of the name box and the tag label as
        /// laid out by the designer. It is kept so the name box can be resized later without losing
        /// that gap.
        /// </summary>
        int initialTermAndLabelSeparation;
        #endregion

        #region Properties

        /// <summary>
        /// A plain accessor with no side effects. Use ChangeTerm when the children and text boxes
        /// must follow the new KE.
        /// </summary>
        public KE SelectedKE
        {
            get
            {
                return _selectedKE;
            }
            set
            {
                _selectedKE = value;
            }
        }

        /// <summary>
        /// Obtener el boton 'cerrar' de la ventana.
        /// </summary>
        /// <returns></returns>
        public Button CloseButton()
        {
            return closeButton;
        }

        /// <summary>
        /// Obtener el boton 'aceptar'de la ventana.
        /// </summary>
        /// <returns></returns>
        public Button AcceptButton()
        {
            return okButton;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Localized error messages are loaded first and then cleared from every control, so no
        /// error icons show until validation sets them again.
        /// </summary>
        public TermThesaurusDetails()
        {
            InitializeComponent();
            LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            ClearErrorMessagesForControlCollection(this.Controls);

            // Measured once, before any resizing. For example, a name box at X=10 that is 200 wide
            // and a tag label at X=220 give 220 − (10 + 200) = 10.
            initialTermAndLabelSeparation = termTagLabel.Location.X - (termTextBox.Location.X + termTextBox.Width);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Initializes the TermThesaurusDetails instance.
        /// </summary>
        /// <param name="dataStore">DataStore object of the current session.</param>
        public bool Init(DataStore dataStore, bool showMetaproperties, bool showModels)
        {
            // When the base Init fails, nothing else runs and false is returned.
            bool init = base.Init(dataStore);

            if (init)
            {
                _showMetaproperties = showMetaproperties;
                _showModels = showModels;
                // In this mode every option button, and both the OK and close buttons, start
                // hidden, and the name box is disabled. Only the metaproperties and models buttons
                // come back, and each only when its flag is true.
                generalToolStripButton.Visible = false;
                synonymsToolStripButton.Visible = false;
                relationshipsToolStripButton.Visible = false;
                advancedToolStripButton.Visible = false;
                suggestionsToolStripButton.Visible = false;
                mergeToolStripButton.Visible = false;
                modelsToolStripButton.Visible = false;
                subArtifactMetapropertiesToolStripButton.Visible = false;
                subArtifactImageToolStripButton.Visible = false;
                videoToolStripButton.Visible = false;
                okButton.Visible = false;
                closeButton.Visible = false;

                termTextBox.Enabled = false;

                if (showMetaproperties)
                {
                    subArtifactMetapropertiesToolStripButton.Visible = true;

                }

                if (showModels)
                {
                    modelsToolStripButton.Visible = true;
                }

                // This overload does not build the general child. Unless an earlier call created
                // it, termDetails is null here, and the first ChangeTerm builds general and picks
                // the starting child from the two flags.
                termDetails = general;
                okButton.Visible = false;
                closeButton.Visible = false;
            }

            return init;
        }

        /// <summary>
        /// Initializes the TermThesaurusDetails instance.
        /// </summary>
        /// <param name="dataStore">DataStore object of the current session.</param>
        public bool Init(DataStore dataStore)
        {
            // Each child is created only when its field is null, so calling this again does not
            // add duplicate event subscriptions. The general child itself is not created here.
            bool init = base.Init(dataStore);

            if (init)
            {
                if (relationships == null)
                {
                    relationships = new Relationships.Relationships();
                    relationships.MergeTerm_WithPreview += relationships_MergeTerms_WithPreview;
                    relationships.TermSelected += relationships_TermSelected;
                    // Wraps the OnRefreshPendingSuggestions subscribers that exist at this moment;
                    // see the event declaration.
                    relationships.OnRefreshPendingSuggestions += new Relationships.Relationships.RefreshPendingSuggestionsEventHandler(OnRefreshPendingSuggestions);
                }

                if (suggestions == null)
                {
                    suggestions = new TermSuggestions();
                }

                if (synonyms == null)
                {
                    synonyms = new Synonyms();
                    synonyms.MergeTerm_WithPreview += relationships_MergeTerms_WithPreview;
                    synonyms.UpdateSynonym += synonyms_UpdateSynonym;
                }
                if (termEditionUserControl == null)
                {
                    termEditionUserControl = new TermEditionForThesaurusUserControl();
                    // The edition child is started without a term. The three-argument Init, and
                    // AdvancedTermConfiguration, build it with the selected term instead.
                    termEditionUserControl.Init(dataStore, null, false, 0);
                    termEditionUserControl.UpdateFormAfterEdit += termEditionUserControl_UpdateFormAfterEdit;
                }

                // termDetails points at whatever general holds, which may still be null.
                termDetails = general;
                okButton.Visible = false;
                closeButton.Visible = false;

            }

            return init;
        }

        /// <summary>
        /// Inicializar el control.
        /// Debe ser invocado antes de utilizar el control.
        /// </summary>
        /// <param name="dataStore">Objeto DataStore que representa la ontologia actual.</param>
        /// <param name="selectedKE">Termino seleccionado.</param>
        public bool Init(DataStore dataStore, KE selectedKE, bool showCloseButton)
        {

            // Call this overload before using the control with a term. It fills the children,
            // builds a new general child for selectedKE, and shows it.
            bool init = base.Init(dataStore);

            if (init)
            {
                try
                {
                    // The wait cursor is restored in the finally block even when a step throws.
                    Cursor = Cursors.WaitCursor;

                    if (relationships == null)
                    {
                        relationships = new Relationships.Relationships();
                        relationships.MergeTerm_WithPreview += relationships_MergeTerms_WithPreview;
                        relationships.TermSelected += relationships_TermSelected;
                        relationships.OnRefreshPendingSuggestions += new Relationships.Relationships.RefreshPendingSuggestionsEventHandler(OnRefreshPendingSuggestions);
                    }

                    if (suggestions == null)
                    {
                        suggestions = new TermSuggestions();
                    }

                    if (synonyms == null)
                    {
                        synonyms = new Synonyms();
                        synonyms.MergeTerm_WithPreview += relationships_MergeTerms_WithPreview;
                        synonyms.UpdateSynonym += synonyms_UpdateSynonym;
                    }

                    if (termEditionUserControl == null)
                    {
                        termEditionUserControl = new TermEditionForThesaurusUserControl();
                        // Reads selectedKE.Term, so a null selectedKE throws here. The exception
                        // is logged and the method returns false.
                        termEditionUserControl.Init(dataStore, selectedKE.Term, false, 0);
                        termEditionUserControl.UpdateFormAfterEdit += termEditionUserControl_UpdateFormAfterEdit;
                    }

                    // The KE is stored before the nested Init and ChangeTerm run, because both of
                    // them rely on _selectedKE.
                    _selectedKE = selectedKE;

                    // Runs the one-argument overload. It finds the children already created and
                    // only resets termDetails and hides the OK and close buttons.
                    Init(dataStore);

                    // A new General is built on every call. Its events are wired before its Init,
                    // so events raised during Init are forwarded.
                    general = new General();
                    general.NavigateBreadCrumb += HearAndPropagate_NavigateBreadCrumb;
                    general.UpdateRSHP += relationships_UpdateRSHP;
                    general.UpdateFormAfterEdit += general_UpdateFormAfterEdit;
                    general.Init(dataStore, selectedKE);

                    termDetails = general;

                    // General is non-null at this point, so ChangeTerm only refreshes the text
                    // boxes and forwards the KE to termDetails. It does not choose a child.
                    ChangeTerm(selectedKE, false);
                    // Por defecto al inicializar el control hacer que aparezca al botón de información general presionado.
                    ChangeOption(generalToolStripButton, general);
                }
                catch (Exception exc)
                {
                    // Any failure is logged and reported as false instead of being thrown to the
                    // caller.
                    LogV15.GetInstance().WriteException(exc);
                    init = false;
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }

            return init;
        }
        #endregion

        #region Public methods (Interface ISIREL)

        /// <summary>
        /// Visible or not visible contents when SelectKE is not a term or a term in the vocabulary
        /// </summary>
        /// <param name="visible"></param>
        public void VisibleOrNotVisibleContentWhenNotTermsOrTermsInThesaurus(bool visible)
        {
            //Set enabled properties for tabs
            if (general != null)
                general.Visible = visible;
            // Only children that have already been created are touched. Disabling termGroupBox
            // also blocks clicks on the name box, which open the rename window.
            if (relationships != null)
                relationships.Visible = visible;
            if (suggestions != null)
                suggestions.Visible = visible;
            if (synonyms != null)
                synonyms.Visible = visible;
            if (termEditionUserControl != null)
                termEditionUserControl.Visible = visible;
            if (fusionTerms != null)
                fusionTerms.Visible = visible;
            if (modelTerm != null)
                modelTerm.Visible = visible;
            if (imageTerm != null)
                imageTerm.Visible = visible;

            termGroupBox.Enabled = visible;

        }
        #endregion

        #region Private Events

        /// <summary>
        /// The button handlers and the toolstrip handlers call the same option methods, so both
        /// routes show the same child.
        /// </summary>
        private void generalButton_Click(object sender, EventArgs e)
        {
            GeneralButton();
        }
        private void termSuggestionsButton_Click(object sender, EventArgs e)
        {
            TermSuggestion();
        }
        private void relationshipsButton_Click(object sender, EventArgs e)
        {
            TermRelationships();
        }
        private void nonDescriptionsButton_Click(object sender, EventArgs e)
        {
            TermSynonyms();
        }
        private void generalToolTripButton_Click(object sender, EventArgs e)
        {
            GeneralButton();
        }
        private void relationshipsToolStripButton_Click(object sender, EventArgs e)
        {
            TermRelationships();
        }
        private void synonymsToolStripButton_Click(object sender, EventArgs e)
        {
            TermSynonyms();
        }
        private void suggestionsToolStripButton_Click(object sender, EventArgs e)
        {
            TermSuggestion();
        }
        private void advancedToolStripButton_Click(object sender, EventArgs e)
        {
            AdvancedTermConfiguration();
        }
        private void fusionToolStripButton_Click(object sender, EventArgs e)
        {
            FusionTerms();
        }
        private void modelsToolStripButton_Click(object sender, EventArgs e)
        {
            ShowModel();
        }
        private void subArtifactImageToolStripButton_Click(object sender, EventArgs e)
        {
            ShowImage();
        }
        private void subArtifactMetapropertiesToolStripButton_Click(object sender, EventArgs e)
        {
            ShowMetaproperties();
        }
        /// <summary>
        /// Shared by the relationships and synonyms children. With no subscriber it returns false
        /// and sets cancel to false, so the merge does not go ahead.
        /// </summary>
        bool relationships_MergeTerms_WithPreview(KE sourceKE, KE destinationKE, out bool cancel)
        {
            bool accept = false;
            cancel = false;
            if (MergeTerms_WithPreview != null)
            {
                accept = MergeTerms_WithPreview(sourceKE, destinationKE, out cancel);
            }
            return accept;
        }
        /// <summary>
        /// The merge child's drag-and-drop merge uses the same forwarding rule: no subscriber means
        /// not accepted and not cancelled.
        /// </summary>
        bool fusionTerms_MergeTerm_FromDragVocabulary(Term draggedTerm, Term selectedTerm, out bool cancel)
        {
            bool accept = false;
            cancel = false;
            if (MergeTerm_FromDragVocabulary != null)
            {
                accept = MergeTerm_FromDragVocabulary(draggedTerm, selectedTerm, out cancel);
            }
            return accept;
        }
        private void okButton_Click(object sender, EventArgs e)
        {
            // Close runs Accept and closes the host form only when it succeeds.
            Close();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Cerrar el formulario donde se encuentra embebido el control.
        /// </summary>
        public void closeButton_Click(object sender, System.EventArgs e)
        {
            // Closes the host form without calling Accept, so pending edits are dropped. Nothing
            // happens when the host is the main ribbon form. A modal host is closed by setting
            // DialogResult to Cancel, and any other host by Close.
            try
            {
                // FindForm returns null when the control is not placed on a form. The exception
                // that follows is caught and logged.
                Form parentForm = FindForm();

                if (parentForm.GetType() != typeof(FluentRibbonKnowledgeMANAGERMenu))
                {
                    if (parentForm.Modal)
                    {
                        parentForm.DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        parentForm.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                LogV15.GetInstance().WriteException(exc);
            }
        }
        private void TermThesaurusDetails_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Comunica la búsqueda del elemento BreadCumbItem en el contenedor.
        /// </summary>
        /// <param name="path">Objetos de la búsqueda.</param>
        /// <param name="termIndex">Indice del BreadCumbItem seleccionado.</param>
        public void HearAndPropagate_NavigateBreadCrumb(List<Cake.Engine.KE> path, int termIndex)
        {
            // Re-raises the general child's breadcrumb event with the same arguments, and only
            // when the host has subscribed.
            if (NavigateBreadCrumb != null)
            {
                NavigateBreadCrumb(path, termIndex);
            }
        }

        /// <summary>
        /// Only wired when TermRelationships builds the relationships child. The children created
        /// in the Init overloads do not subscribe to OpenForm.
        /// </summary>
        void relationships_OpenForm(Term openFormTerm)
        {
            if (OpenForm != null)
            {
                OpenForm(openFormTerm);
            }
        }
        void relationships_UpdateRSHP(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship, bool buttonRelationships)
        {
            if (UpdateRSHP != null)
                UpdateRSHP(sourceKE, destinationKE, selectedSemantic, actionRelationship, buttonRelationships);
        }
        void synonyms_UpdateSynonym(KE synonymKE)
        {
            if (UpdateSynonym != null)
                UpdateSynonym(synonymKE);
        }
        /// <summary>
        /// The KE the child reports is replaced by _selectedKE. The three other arguments are
        /// passed through unchanged.
        /// </summary>
        void general_UpdateFormAfterEdit(KE editingKE, bool openEditForm, bool changeTermFromOtherTermInOntology, Term modifierTerm)
        {
            //Esto es por si se cambió el nombre normalizado del termino seleccionado y hemos abierto el detalle a la derecha, estamos en sinónimos y ese término destino pasaria a ser el seleccionado.
            if (UpdateFormAfterEdit != null)
                UpdateFormAfterEdit(_selectedKE, openEditForm, changeTermFromOtherTermInOntology, modifierTerm);
        }
        /// <summary>
        /// The edition child's event has no arguments, so it is re-raised with openEditForm false,
        /// no term change and no modifier term.
        /// </summary>
        void termEditionUserControl_UpdateFormAfterEdit()
        {
            if (UpdateFormAfterEdit != null)
                UpdateFormAfterEdit(_selectedKE, false, false, null);
        }
        void relationships_TermSelected(Term term)
        {
            if (TermSelected != null)
            {
                TermSelected(term);
            }
        }

        /// <summary>
        /// Selects the whole name and gives the box focus. A zero-length name gives an empty
        /// selection.
        /// </summary>
        public void SetNormalizedNameSelected()
        {
            termTextBox.SelectionStart = 0;
            termTextBox.SelectionLength = termTextBox.Text.Length;
            termTextBox.Select();
        }

        /// <summary>
        /// Boton para mostrar la información general del termino seleccionado.
        /// </summary>
        private void GeneralButton()
        {
            // WinFormsUtils.CanChangeOption receives the panel and the type of the target child
            // and decides whether the switch happens. When it returns false, nothing in this
            // method runs.
            if (WinFormsUtils.CanChangeOption(userControlPlaceHolderPanel, typeof(General)))
            {
                // Shows the loading status and wait cursor. ChangeOption puts the cursor back in
                // its finally block.
                SetBusy();

                // A fresh General replaces the previous one on every click. Here the events are
                // wired after Init, so events raised during Init are not forwarded.
                general = new General();
                if (_selectedKE == null)
                    general.Init(dataStore, _selectedKE);
                else
                    general.Init(dataStore, _selectedKE);

                general.NavigateBreadCrumb += HearAndPropagate_NavigateBreadCrumb;
                general.UpdateRSHP += relationships_UpdateRSHP;
                general.UpdateFormAfterEdit += general_UpdateFormAfterEdit;

                ChangeOption(generalToolStripButton, general);
                // Only the advanced tab hides the tag label and box, so the general tab shows them
                // again.
                SetVisibleTermTagLabelAndTextBox(true);
            }
        }

        /// <summary>
        /// Boton para mostrar las sugerencias del termino seleccionado.
        /// </summary>
        private void TermSuggestion()
        {
            if (WinFormsUtils.CanChangeOption(userControlPlaceHolderPanel, typeof(TermSuggestions)))
            {
                SetBusy();

                SetVisibleTermTagLabelAndTextBox(true);
            }
        }

        /// <summary>
        /// Boton para mostrar las relaciones del termino seleccionado.
        /// </summary>
        public void TermRelationships()
        {
            // Public so the host can jump straight to relationships. A new child replaces the one
            // created by Init, and it is the only relationships child wired to OpenForm.
            if (WinFormsUtils.CanChangeOption(userControlPlaceHolderPanel, typeof(Relationships.Relationships)))
            {
                SetBusy();

                relationships = new Relationships.Relationships();
                relationships.UpdateRSHP += relationships_UpdateRSHP;
                relationships.OpenForm += relationships_OpenForm;
                relationships.MergeTerm_WithPreview += relationships_MergeTerms_WithPreview;
                relationships.TermSelected += relationships_TermSelected;
                relationships.OnRefreshPendingSuggestions += new Relationships.Relationships.RefreshPendingSuggestionsEventHandler(OnRefreshPendingSuggestions);
                // Init runs after the wiring, so events raised while it loads the selected KE
                // reach this control.
                relationships.Init(dataStore, _selectedKE);

                ChangeOption(relationshipsToolStripButton, relationships);
                SetVisibleTermTagLabelAndTextBox(true);
            }
        }

        /// <summary>
        /// Boton para mostrar los sinónimos del termino seleccionado.
        /// </summary>
        public void TermSynonyms()
        {
            // Builds a new synonyms child for _selectedKE. Any earlier one stays only in fields no
            // longer used for the panel.
            if (WinFormsUtils.CanChangeOption(userControlPlaceHolderPanel, typeof(Relationships.Synonyms)))
            {
                SetBusy();

                synonyms = new Relationships.Synonyms();
                synonyms.MergeTerm_WithPreview += relationships_MergeTerms_WithPreview;
                synonyms.UpdateSynonym += synonyms_UpdateSynonym;
                synonyms.Init(dataStore, _selectedKE);

                ChangeOption(synonymsToolStripButton, synonyms);
                SetVisibleTermTagLabelAndTextBox(true);
            }
        }

        /// <summary>
        /// Boton para mostrar y editar las características avanzadas del termino.
        /// </summary>
        private void AdvancedTermConfiguration()
        {
            if (WinFormsUtils.CanChangeOption(userControlPlaceHolderPanel, typeof(TermEditionUserControl)))
            {
                SetBusy();

                termEditionUserControl = new TermEditionForThesaurusUserControl();
                // The trailing true argument is passed only on this path. _selectedKE and its Term
                // must be non-null here, or the call throws.
                termEditionUserControl.Init(dataStore, _selectedKE.Term, false, 0, true);
                termEditionUserControl.UpdateFormAfterEdit += termEditionUserControl_UpdateFormAfterEdit;
                ChangeOption(advancedToolStripButton, termEditionUserControl);

                // The host is told to resize after the advanced child has been placed in the
                // panel.
                if (ModifySizeDetailsTerm != null)
                    ModifySizeDetailsTerm();

                // Hides the tag label and box and stretches the name box over their space; see
                // SetVisibleTermTagLabelAndTextBox.
                SetVisibleTermTagLabelAndTextBox(false);
            }
        }

        /// <summary>
        /// Boton para mostrar y fusionar términos.
        /// </summary>
        private void FusionTerms()
        {
            if (WinFormsUtils.CanChangeOption(userControlPlaceHolderPanel, typeof(MergeTermsFromVocabulary)))
            {
                SetBusy();

                // The drag-merge handler is wired after Init, so only merges made after loading
                // are forwarded.
                fusionTerms = new MergeTermsFromVocabulary();
                fusionTerms.Init(dataStore, _selectedKE);
                fusionTerms.MergeTerm_FromDragVocabulary += fusionTerms_MergeTerm_FromDragVocabulary;
                ChangeOption(mergeToolStripButton, fusionTerms);
                SetVisibleTermTagLabelAndTextBox(true);
            }
        }

        /// <summary>
        /// Boton para mostrar el modelo de pertenencia de datos.
        /// </summary>
        public void ShowModel()
        {
            if (WinFormsUtils.CanChangeOption(userControlPlaceHolderPanel, typeof(TermModel)))
            {
                SetBusy();

                modelTerm = new TermModel();
                // The model child is always started with all three options off.
                modelTerm.Init(dataStore, _selectedKE, false, false, false);

                ChangeOption(modelsToolStripButton, modelTerm);
                SetVisibleTermTagLabelAndTextBox(true);
            }
        }

        /// <summary>
        /// Boton para mostrar la imagen del termino.
        /// </summary>
        public void ShowImage()
        {
            if (WinFormsUtils.CanChangeOption(userControlPlaceHolderPanel, typeof(ImageContentUserControl)))
            {
                SetBusy();

                // Builds a new image child for _selectedKE, shows it, then asks the host to
                // resize.
                imageTerm = new ImageContentUserControl();
                imageTerm.Init(dataStore, _selectedKE, false);

                ChangeOption(subArtifactImageToolStripButton, imageTerm);
                SetVisibleTermTagLabelAndTextBox(true);

                if (ModifySizeDetailsTerm != null)
                    ModifySizeDetailsTerm();
            }
        }


        /// <summary>
        /// Boton para mostrar los metaproperties.
        /// </summary>
        public void ShowMetaproperties()
        {
            if (WinFormsUtils.CanChangeOption(userControlPlaceHolderPanel, typeof(MetapropertiesDataGrid)))
            {
                SetBusy();

                metapropertiesTerm = new MetapropertiesUserControl();

                // Wraps the AddOrDeleteSubArtifactInTerm subscribers present at this moment, so
                // later subscribers are not reached through this child.
                metapropertiesTerm.AddOrDeleteSubArtifactInTerm += new MetapropertiesUserControl.AddOrDeleteSubArtifactInTermEventHandler(AddOrDeleteSubArtifactInTerm);
                // The third argument is true only when both _showMetaproperties and _showModels
                // are false. That is the case for a control started with the one- or
                // three-argument Init, and for the flag mode with both flags off.
                metapropertiesTerm.Init(dataStore, _selectedKE, !_showMetaproperties && !_showModels, true, true);
                ChangeOption(subArtifactMetapropertiesToolStripButton, metapropertiesTerm);
                SetVisibleTermTagLabelAndTextBox(true);

                if (ModifySizeDetailsTerm != null)
                    ModifySizeDetailsTerm();
            }
        }
        /// <summary>
        /// Cambia la opción a mostrar en el detalle del termino del panel de navegación avanzada.
        /// </summary>
        protected void ChangeOption(System.Windows.Forms.ToolStripButton optionButton, UserControl newUserControl)
        {
            // The single place where a child enters the panel. It keeps the rule that the panel
            // holds one child, that only its button is checked, and that termDetails matches it.
            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;

                if (general != null)
                {
                    // The general and edition children are asked to check for changes to the
                    // selected term before the panel switches away, whichever child is being
                    // shown.
                    general.CheckModificationsInSelectedTerm();
                }
                if (termEditionUserControl != null)
                {
                    termEditionUserControl.CheckModificationsInSelectedTerm();
                }

                // If the child is already in the panel, the modification checks above are the only
                // effect. Button states and termDetails stay as they are.
                if (!userControlPlaceHolderPanel.Controls.Contains(newUserControl))
                {
                    // The size is set to the panel's size before docking, so the child is laid out
                    // at its final size when it first paints.
                    newUserControl.Size = new System.Drawing.Size(userControlPlaceHolderPanel.Width, userControlPlaceHolderPanel.Height);
                    newUserControl.Invalidate();
                    newUserControl.Refresh();
                    newUserControl.Dock = System.Windows.Forms.DockStyle.Fill;

                    // Layout is suspended while the old child is removed and the new one added, so
                    // the panel lays out once. Controls.Clear removes the previous child but does
                    // not dispose it.
                    userControlPlaceHolderPanel.SuspendLayout();
                    userControlPlaceHolderPanel.Controls.Clear();
                    userControlPlaceHolderPanel.Controls.Add(newUserControl);

                    if (optionButton != null)
                    {
                        System.Windows.Forms.ToolStrip ts = optionButton.GetCurrentParent();

                        if (ts != null)
                        {
                            // Every item whose exact type is ToolStripButton in the same strip is
                            // unchecked, and then the chosen button is checked. Only one button
                            // stays checked.
                            foreach (System.Windows.Forms.ToolStripItem item in ts.Items)
                            {
                                if (item.GetType() == typeof(System.Windows.Forms.ToolStripButton))
                                {
                                    ((System.Windows.Forms.ToolStripButton)item).Checked = false;
                                }
                            }
                        }
                        optionButton.Checked = true;
                    }
                    userControlPlaceHolderPanel.ResumeLayout();

                    // Cleared first, so a child that does not implement IThesaurusTermControl
                    // leaves termDetails null. ChangeTerm then has nothing to forward to.
                    termDetails = null;
                    if (newUserControl is IThesaurusTermControl)
                    {
                        termDetails = (IThesaurusTermControl)newUserControl;
                    }

                }
            }
            catch (Exception exc)
            {
                // A failed switch is logged, and the cursor is still restored by the finally
                // block.
                LogV15.GetInstance().WriteException(exc);
            }
            finally
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Poner el puntero en modo ocupado.
        /// </summary>
        private void SetBusy()
        {
            try
            {
                // Sets the shared loading status text before the slow child creation starts.
                SetStatusNeeded_Internal(Resources.Loading_New_Option);

                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Invalidate followed by Update forces an immediate repaint, so the wait cursor
                // and status show before the child is built on the UI thread.
                this.Invalidate();
                this.Update();
            }
            catch (Exception exc)
            {
                LogV15.GetInstance().WriteException(exc);
            }
        }

        /// <summary>
        /// Actualizar la tabla de relaciones, sinónimos y el detalle del termino.
        /// </summary>
        /// <param name="selectedKE">Termino seleccionado</param>
        public void UpdateRSHPs(KE selectedKE)
        {
            // A null KE falls back to _selectedKE, and a synonym is replaced by its head term; see
            // CheckCorrectTermFromUpdate.
            selectedKE = CheckCorrectTermFromUpdate(selectedKE);

            if (relationships != null)
            {
                // The existing relationships child is re-initialized only when the thesaurus
                // repository has no artifact or no KE could be found. Otherwise UpdateUI refreshes
                // it with the term it already holds.
                if (dataStore.Vocabulary.ThesaurusRepository.Artifact == null || selectedKE == null)
                    relationships.Init(dataStore, selectedKE);
                relationships.UpdateUI();
            }
        }

        /// <summary>
        /// Actualizar la tabla de sinónimos y el detalle del termino.
        /// </summary>
        /// <param name="selectedKE">Termino seleccionado</param>
        public void UpdateSynonyms(KE selectedKE)
        {
            selectedKE = CheckCorrectTermFromUpdate(selectedKE);

            if (synonyms != null)
            {
                // Same rule as UpdateRSHPs, applied to the synonyms child.
                if (dataStore.Vocabulary.ThesaurusRepository.Artifact == null || selectedKE == null)
                    synonyms.Init(dataStore, selectedKE);
                synonyms.UpdateUI();
            }
        }
        /// <summary>
        /// Actualizar modelo de pertenencia de los datos en la ontología.
        /// </summary>
        /// <param name="selectedKE">Termino seleccionado</param>
        public void UpdateModel(KE selectedKE)
        {
            // The model child follows the corrected KE only if one has been created. The image and
            // metaproperties updates below follow the same pattern.
            selectedKE = CheckCorrectTermFromUpdate(selectedKE);
            if (modelTerm != null)
            {
                modelTerm.ChangeTerm(selectedKE);
            }
        }

        public void UpdateImage(KE selectedKE)
        {
            selectedKE = CheckCorrectTermFromUpdate(selectedKE);
            if (imageTerm != null)
            {
                imageTerm.ChangeTerm(selectedKE);
            }
        }

        public void UpdateMetaproperties(KE selectedKE)
        {
            selectedKE = CheckCorrectTermFromUpdate(selectedKE);
            if (metapropertiesTerm != null)
            {
                metapropertiesTerm.ChangeTerm(selectedKE);
            }
        }

        /// <summary>
        /// Normalizes the KE that the Update methods receive. Null means the current selection. A
        /// KE whose Term is a synonym is swapped for the first head term from the engine, and the
        /// whole control switches to that head term.
        /// </summary>
        private KE CheckCorrectTermFromUpdate(KE selectedKE)
        {
            if (selectedKE == null)
            {
                selectedKE = _selectedKE;
            }

            if (selectedKE != null && selectedKE.Term != null && selectedKE.Term.IsSynonym)
            {
                selectedKE = dataStore.Engine.SCM_FirstHeadTermForTerm(selectedKE);
                // ChangeTerm runs as a side effect, so _selectedKE, the text boxes and the current
                // child all move to the head term before the caller updates its own child.
                ChangeTerm(selectedKE, false);
            }


            return selectedKE;
        }

        /// <summary>
        /// Aceptar.
        /// </summary>
        /// <returns>true si se puede cerrar el control. 
        /// true si se lanza un MessageBox en el control, en el que el método Validated no se ejecuta;
        /// en vez de lanzarse el MessageBox en el TermThesaurusDetails, se carga en KnowledgeMANAGERMenu.AcceptEditGraph(), a través del evento LayoutComplated;
        /// por lo que el método Validated sí se ha ejecutado, y la variable AssertionBase es null ya que se canceló el control TermThesaurusDetails.
        /// </returns>
        private bool Accept(bool closing)
        {
            // Saves in two stages. Term_Modify stores the name, classifier and notes, and then
            // ValidateTerm and CreateOrUpdateTerm store the advanced fields. The return value is
            // true only when every stage that ran succeeded.
            bool result = false;
            List<Tuple<Cake.Engine.Pattern, Pattern_SLOT, SemanticItem, int>> removedAttachments = default(List<Tuple<Cake.Engine.Pattern, Pattern_SLOT, SemanticItem, int>>);
            Term replacementTermToSynchronize = default(Term);

            Cursor = Cursors.WaitCursor;

            string validationErrorMessage = null;
            Term modifierTerm = null;

            try
            {
                // AutoValidate is Disable on this control, so child Validating handlers run only
                // through this explicit ValidateChildren call. ValidateTermName runs only if those
                // handlers pass.
                if (ValidateChildren() && ValidateTermName())
                {
                    // All four comparisons ignore case. Renaming "Apple" to "apple" with unchanged
                    // notes therefore counts as unmodified, and Term_Modify is skipped. These
                    // comparisons read the general child, so it must exist.
                    bool modified = string.Compare(this._selectedKE.Term.NormalizedName, termTextBox.Text, true) != 0 ||
                                string.Compare(this._selectedKE.Term.ClassificationCode, general.Classifier, true) != 0 ||
                                string.Compare(this._selectedKE.Term.ScopeNote, general.Note, true) != 0 ||
                                string.Compare(this._selectedKE.Term.HistoryNote, general.HistoricalNote, true) != 0;


                    // Si el termino se ha modificado hay que actualizarlo.
                    if (modified)
                    {
                        // Term_Modify runs first with the name and notes, and only afterwards are
                        // the advanced-tab fields validated and saved through CreateOrUpdateTerm.
                        // When this fails, the advanced tab is not processed and result stays
                        // false.
                        result = dataStore.Vocabulary.ThesaurusRepository.Term_Modify(this._selectedKE.Term, termTextBox.Text,
                                                                                        general.Classifier, general.Note, general.HistoricalNote, this._selectedKE.Term.Sources,
                                                                                        _selectedKE.Term.Acc_Key, _selectedKE.Term.Acc_Alias, _selectedKE.Term.Acc_ShpCode, _selectedKE.Term.Gender, _selectedKE.Term.Number,
                                                                                        _selectedKE.Term.AllowChangeGender, _selectedKE.Term.AllowChangeNumber, _selectedKE.Term.Role, out modifierTerm,
                                                                                        _selectedKE.Term.Idiom1, _selectedKE.Term.Idiom2, _selectedKE.Term.Idiom3, _selectedKE.Term.Idiom4, _selectedKE.Term.Kind,
                                                                                        false
                                                                                        );
                    }
                    else
                    {
                        result = true;
                    }

                    // The advanced stage runs only when the first stage succeeded and an edition
                    // child exists.
                    if (result && termEditionUserControl != null)
                    {

                        // If any of these four checks fails, the advanced fields are skipped and
                        // result keeps the value from the first stage.
                        if (termEditionUserControl.ValidateTermTag() && termEditionUserControl.ValidateLanguage()
                            && termEditionUserControl.ValidateGender()
                            && termEditionUserControl.ValidateNumber())
                        {

                            // Compares the tag, the relationship type (only when the edition child
                            // has one), language, clusters, gender and number with their change
                            // permissions, synchronize, base corpus, and the DF, TF and TFxDF
                            // values. Flag1–3 and Revised are not part of this comparison.
                            bool modifiedTermDetails = _selectedKE.Term.Kind.InternalCode != termEditionUserControl.TermTag.InternalCode ||
                                                       (termEditionUserControl.RelationshipType != null && _selectedKE.Term.RSHP_Type != null && _selectedKE.Term.RSHP_Type.InternalCode != termEditionUserControl.RelationshipType.InternalCode) ||
                                                       (termEditionUserControl.RelationshipType != null && _selectedKE.Term.RSHP_Type == null) ||
                                                       _selectedKE.Term.Language.InternalCode != termEditionUserControl.Language.InternalCode ||
                                                       _selectedKE.Term.HasChangesInClusters(termEditionUserControl.Clusters) ||
                                                       _selectedKE.Term.Gender != termEditionUserControl.Gender ||
                                                       _selectedKE.Term.AllowChangeGender != termEditionUserControl.AllowChangeGender ||
                                                       _selectedKE.Term.Number != termEditionUserControl.Number ||
                                                       _selectedKE.Term.AllowChangeNumber != termEditionUserControl.AllowChangeNumber ||
                                                       _selectedKE.Term.Synchronize != termEditionUserControl.Synchronize ||
                                                       _selectedKE.Term.App_BaseCorpus != termEditionUserControl.App_BaseCorpus ||
                                                       _selectedKE.Term.DF != termEditionUserControl.DF ||
                                                       _selectedKE.Term.TFxDF != termEditionUserControl.TFxDF ||
                                                       _selectedKE.Term.TF != termEditionUserControl.TF;
                            // Asignar los flags al termino.
                            _selectedKE.Term.Flag1 = termEditionUserControl.Flag1;
                            // The flags and the Revised mark are written straight onto the
                            // in-memory term, even when no other advanced field changed and
                            // nothing is saved.
                            _selectedKE.Term.Flag2 = termEditionUserControl.Flag2;
                            _selectedKE.Term.Flag3 = termEditionUserControl.Flag3;
                            _selectedKE.Term.Revised = termEditionUserControl.Revised;


                            if (modifiedTermDetails)
                            {
                                bool modifyPattern = false;

                                // Validation runs before the save. It returns attachments to
                                // remove, a replacement term to synchronize, and an error message
                                // when it fails.
                                result = dataStore.Vocabulary.ValidateTerm(_selectedKE.Term, termTextBox.Text, termEditionUserControl.TermTag,
                                                                                 termEditionUserControl.Clusters, true, out removedAttachments,
                                                                                 termEditionUserControl.EditingTerm.Acc_Key, termEditionUserControl.EditingTerm.Acc_Alias, termEditionUserControl.EditingTerm.Acc_ShpCode,
                                                                                 out replacementTermToSynchronize, out validationErrorMessage, null);

                                if (result)
                                {

                                    bool trace = true;
                                    // CreateOrUpdateTerm takes the term by ref, so it works on a
                                    // local copy of the reference instead of the field.
                                    Term newTerm = _selectedKE.Term;

                                    result = dataStore.Vocabulary.CreateOrUpdateTerm(ref newTerm, termTextBox.Text, termEditionUserControl.TermTag,
                                                                                     termEditionUserControl.Clusters, termEditionUserControl.EditingTerm.Language, trace,
                                                                                     termEditionUserControl.RelationshipType, termEditionUserControl.Gender, termEditionUserControl.AllowChangeGender,
                                                                                     termEditionUserControl.Number, termEditionUserControl.AllowChangeNumber,  termEditionUserControl.Synchronize,
                                                                                     termEditionUserControl.App_BaseCorpus, (long)termEditionUserControl.DF, termEditionUserControl.TFxDF,
                                                                                     termEditionUserControl.TF, termEditionUserControl.EditingTerm.HistoryNote, termEditionUserControl.EditingTerm.Sources,
                                                                                     termEditionUserControl.EditingTerm.ClassificationCode, termEditionUserControl.EditingTerm.ScopeNote, termEditionUserControl.EditingTerm.ScopeNoteB,
                                                                                     _selectedKE.Term.BelongsToDomain, termEditionUserControl.Flag1, termEditionUserControl.Flag2, termEditionUserControl.Flag3,
                                                                                     termEditionUserControl.Revised, _selectedKE.Term.AccentsException, _selectedKE.Term.CustomCapitalization,
                                                                                      out removedAttachments, null,null,null,null, out validationErrorMessage, out replacementTermToSynchronize,
                                                                                     out modifyPattern, null, null, null, null,
                                                                                     termEditionUserControl.EditingTerm.Acc_Key, termEditionUserControl.EditingTerm.Acc_Alias, termEditionUserControl.EditingTerm.Acc_ShpCode, true);


                                }
                                else
                                {
                                    MessageBox.Show(this, validationErrorMessage, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }

                            }
                            else
                            {
                                result = true;
                            }
                        }
                    }

                    // The host is told about the edit only after every stage succeeded.
                    // openEditForm is true on this path.
                    if (result && UpdateFormAfterEdit != null)
                    {
                        // True only when Term_Modify returned a modifier term whose normalized
                        // name differs, ignoring case, from the selected term's name.
                        bool changeTermFromOtherTermInOntology = modifierTerm != null && string.Compare(_selectedKE.Term.NormalizedName, modifierTerm.NormalizedName, true) != 0;

                        UpdateFormAfterEdit(_selectedKE, true, changeTermFromOtherTermInOntology, modifierTerm);
                    }
                }
            }
            catch (ClassificationCodeAlreadyExistsInTheThesaususException exClassification)
            {
                // Se ha puesto en estado de exepción el Validated haciendo el throw del comprobar que no exista ya un termino con el código de clasificación.
                result = false;
                // A classification code already used in the thesaurus surfaces as this exception.
                // The code is selected in the general child so the user can correct it.
                validationErrorMessage = exClassification.Message;
                //Seleccionar el código de clasificación porque no es unico.
                general.SelectAllClassificationCode();
            }
            catch (Exception exc)
            {
                // Any other failure selects the whole name, on the assumption that the name is
                // what needs attention.
                result = false;
                validationErrorMessage = exc.Message;
                termTextBox.SelectAllText();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // The message box is shown once, after the cursor is restored, and only on failure
            // with a non-blank message.
            if (!result && !string.IsNullOrWhiteSpace(validationErrorMessage))
            {
                MessageBox.Show(FindForm(), validationErrorMessage, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return result;
        }

        /// <summary>
        /// Sets or clears the error icon on the name box and returns whether the name can be saved.
        /// The result is false for a blank name, or for a new name already used by another term of
        /// the same Kind.
        /// </summary>
        private bool ValidateTermName()
        {
            bool result = false;

            // The engine lookup below uses the lower-cased text.
            string normalizedName = termTextBox.Text.ToLower();

            // A blank or whitespace-only name fails. With a selected term it uses the dedicated
            // resource message. Without one it uses the localized message registered for the box,
            // if there is one.
            if (termTextBox.Text.Length == 0 || string.IsNullOrWhiteSpace(termTextBox.Text))
            {
                if (this._selectedKE != null && this._selectedKE.Term != null)
                {
                    string uimessage = Resources.EDITING_TERM_CANNOT_BE_LEFT_BLANK;
                    errorProvider1.SetError(termTextBox, uimessage);
                }
                else
                {
                    string errorMessage = null;
                    if (localizedErrorMessages.TryGetValue(termTextBox, out errorMessage))
                    {
                        errorProvider1.SetError(termTextBox, errorMessage);
                    }
                }

                result = false;
            }
            else if (this._selectedKE != null && this._selectedKE.Term != null && !string.IsNullOrWhiteSpace(termTextBox.Text) && string.Compare(normalizedName, this._selectedKE.Term.NormalizedName, true) != 0)
            {
                // The search is limited to the selected term's Kind, so the same name under a
                // different Kind is not treated as a clash.
                Term term = base.engine.Term(normalizedName, this._selectedKE.Term.Kind, false, null);

                if (term != null)
                {
                    string uimessage = string.Format(Resources.ALREADY_EXIST_TERM_IN_ENGINE, term.NormalizedNameFormat,this._selectedKE.Term.Kind);

                    errorProvider1.SetError(termTextBox, uimessage);

                    result = false;
                }
                else
                {
                    // Passing an empty string to ErrorProvider.SetError removes the icon.
                    errorProvider1.SetError(termTextBox, string.Empty);
                    result = true;
                }
            }
            else
            {
                errorProvider1.SetError(termTextBox, string.Empty);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Visibility and enabled state are set together, so a hidden close button cannot be
        /// triggered by keyboard either.
        /// </summary>
        internal void SetCloseButtonVisibility(bool visibility)
        {
            closeButton.Visible = visibility;
            closeButton.Enabled = visibility;
        }

        /// <summary>
        /// Cerrar el formulario donde se encuentra embebido el control
        /// </summary>
        private void Close()
        {
            // Accept runs first. The host form closes only when Accept succeeds, under the same
            // ribbon and modal rules as closeButton_Click. On failure the form stays open and the
            // error stays visible.
            try
            {
                if (Accept(true))
                {
                    Form parentForm = FindForm();
                    if (parentForm.GetType() != typeof(FluentRibbonKnowledgeMANAGERMenu))
                    {
                        if (parentForm.Modal)
                        {
                            parentForm.DialogResult = DialogResult.Cancel;
                        }
                        else
                        {
                            parentForm.Close();
                        }
                    }
                }


            }
            catch (Exception exc)
            {
                LogV15.GetInstance().WriteException(exc);
            }
        }

        /// <summary>
        /// Actualizar el control.
        /// </summary>
        /// <param name="selectedKE">Termino actual de la ontología.</param> 
        public void ChangeTerm(KE selectedKE, bool changeToSynonymsTab)
        {
            //Set enabled properties for tabs
            VisibleOrNotVisibleContentWhenNotTermsOrTermsInThesaurus(true);

            // Stored before UpdateUI runs, because UpdateUI reads the field to fill the name and
            // tag boxes.
            this._selectedKE = selectedKE;
            if (!this.Enabled)
                this.Enabled = true;
            // When the previous KE was null, the toolstrip is still disabled and UpdateUI shows
            // the general child through GeneralButton.
            UpdateUI();

            // Reached on the first call after the three-flag Init. With neither flag the general
            // child is shown. Otherwise metaproperties and then models are shown, so with both
            // flags on the models child ends up in the panel.
            if (general == null)
            {
                general = new General();
                general.NavigateBreadCrumb += HearAndPropagate_NavigateBreadCrumb;
                general.UpdateRSHP += relationships_UpdateRSHP;
                general.UpdateFormAfterEdit += general_UpdateFormAfterEdit;
                general.Init(dataStore, selectedKE);

                termDetails = general;

                if(!_showMetaproperties && !_showModels)
                    ChangeOption(generalToolStripButton, general);

                if (_showMetaproperties)
                    ShowMetaproperties();

                if (_showModels)
                    ShowModel();

            }
            else
            {
                // Otherwise only the child now shown is told about the new KE. The other children
                // are refreshed through the Update methods or when their option is opened again.
                if (termDetails != null && _selectedKE != null)
                {
                    termDetails.ChangeTerm(_selectedKE);
                }
            }

            // When true, the general child is rebuilt for the new KE through GeneralButton, after
            // the forwarding above.
            if (changeToSynonymsTab)
                GeneralButton();
        }

        /// <summary>
        /// Actualizar el detalle del termino.
        /// </summary>
        public void UpdateUI()
        {
            // A null KE clears everything and disables the toolstrip. That disabled state is how
            // the next non-null KE knows it must show the general child again.
            if (this._selectedKE != null)
            {
                if (this.termDetailsToolStrip.Enabled == false)
                {
                    this.termDetailsToolStrip.Enabled = true;
                    termGroupBox.Enabled = true;
                    GeneralButton();
                }

                // The check ignores case against NormalizedName, while the box displays
                // NormalizedNameFormat. TextChanged is detached during the assignment so its
                // handler does not fire for a programmatic update.
                if (string.Compare(termTextBox.Text, this._selectedKE.Term.NormalizedName, true) != 0)
                {
                    termTextBox.TextChanged -= new System.EventHandler(termTextBox_TextChanged);
                    termTextBox.Text = this._selectedKE.Term.NormalizedNameFormat;
                    termTextBox.TextChanged += new System.EventHandler(termTextBox_TextChanged);
                }

                // The tooltip is kept equal to the tag text, so a tag too long for the box can
                // still be read.
                if (string.Compare(termTagTextBox.Text, this._selectedKE.Term.Kind.DescriptionFormat, true) != 0)
                {
                    termTagTextBox.Text = this._selectedKE.Term.Kind.DescriptionFormat;
                    toolTip1.SetToolTip(termTagTextBox, termTagTextBox.Text);
                }
            }
            else
            {
                // Every existing child is cleared and the panel emptied, so no stale child remains
                // visible without a term.
                ClearContents();
                WinFormsUtils.ClearPanel(userControlPlaceHolderPanel);
                termDetailsToolStrip.Enabled = false;
                termGroupBox.Enabled = false;
            }
        }

        private void termTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void termTextBox_Click(object sender, EventArgs e)
        {
            // Because the name box is read-only, clicking it is the way to rename. The rename
            // window opens at the mouse position.
            Terms.RenameTermWindow windowRenameTerm = new Terms.RenameTermWindow();

            if (windowRenameTerm != null)
            {
                windowRenameTerm.Init(Program.AssemblyTitle, Resources.knowledgeMANAGERIcon, base.engine, this._selectedKE, System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
                windowRenameTerm.ShowDialog();

                // The window's DialogResult is compared with true, so closing or cancelling the
                // window leaves the name unchanged.
                if (windowRenameTerm.DialogResult == true)
                {
                    string text = windowRenameTerm.TermText;

                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        // Setting null first makes the box change twice, so TextChanged fires even
                        // when the new text matches the old text.
                        termTextBox.Text = null;
                        termTextBox.Text = text;
                    }

                    // Saves immediately. A blank entry leaves the old text in place, so Accept
                    // then sees no name change.
                    Accept(true);
                }
            }
        }

        /// <summary>
        /// Resets each existing child and empties the name box. Child objects are kept, and the
        /// panel contents are cleared separately by UpdateUI.
        /// </summary>
        public void ClearContents()
        {
            if (general != null)
                general.ClearContents();

            if (relationships != null)
                relationships.ClearContents();

            if (synonyms != null)
                synonyms.ClearContents();

            if (suggestions != null)
                suggestions.ClearContents();

            if (termEditionUserControl != null)
                termEditionUserControl.ClearContents();

            if (fusionTerms != null)
                fusionTerms.ClearContents();

            if (modelTerm != null)
                modelTerm.ClearContents();

            if (imageTerm != null)
                imageTerm.ClearContents();


            termTextBox.Text = null;
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Resizes the name box so the layout stays tidy when the tag field is shown or hidden.
        /// </summary>
        private void SetVisibleTermTagLabelAndTextBox(bool visible)
        {
            termTagLabel.Visible = visible;
            termTagTextBox.Visible = visible;

            if (visible)
            {
                // Keeps the designer gap. For example, label X=220, gap 10 and box X=10 give a
                // width of 220 − 10 − 10 = 200.
                termTextBox.Width = termTagLabel.Location.X - this.initialTermAndLabelSeparation - termTextBox.Location.X;
            }
            else
            {
                // Stretches the name box to the right edge of the hidden tag box. For example, a
                // tag box at X=260 that is 120 wide, with the name box at X=10, gives a width of
                // 260 + 120 − 10 = 370.
                termTextBox.Width = termTagTextBox.Location.X + termTagTextBox.Width - termTextBox.Location.X;
            }
        }

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Children swapped out of the panel are
            // not disposed by this method.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermThesaurusDetails));
            this.termGroupBox = new System.Windows.Forms.GroupBox();
            this.termTagLabel = new System.Windows.Forms.Label();
            this.termTagTextBox = new System.Windows.Forms.TextBox();
            this.termLabel = new System.Windows.Forms.Label();
            this.termTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.userControlPlaceHolderPanel = new System.Windows.Forms.Panel();
            this.termDetailsToolStrip = new System.Windows.Forms.ToolStrip();
            this.generalToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.synonymsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.relationshipsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.subArtifactMetapropertiesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mergeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.suggestionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.modelsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.subArtifactImageToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.videoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.advancedToolStripButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.termGroupBox.SuspendLayout();
            this.termDetailsToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // termGroupBox
            // 
            resources.ApplyResources(this.termGroupBox, "termGroupBox");
            this.termGroupBox.Controls.Add(this.termTagLabel);
            this.termGroupBox.Controls.Add(this.termTagTextBox);
            this.termGroupBox.Controls.Add(this.termLabel);
            this.termGroupBox.Controls.Add(this.termTextBox);
            this.errorProvider1.SetError(this.termGroupBox, resources.GetString("termGroupBox.Error"));
            this.termGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.termGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termGroupBox, ((int)(resources.GetObject("termGroupBox.IconPadding"))));
            this.termGroupBox.Name = "termGroupBox";
            this.termGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.termGroupBox, resources.GetString("termGroupBox.ToolTip"));
            // 
            // termTagLabel
            // 
            resources.ApplyResources(this.termTagLabel, "termTagLabel");
            this.errorProvider1.SetError(this.termTagLabel, resources.GetString("termTagLabel.Error"));
            this.termTagLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.termTagLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTagLabel, ((int)(resources.GetObject("termTagLabel.IconPadding"))));
            this.termTagLabel.Name = "termTagLabel";
            this.toolTip1.SetToolTip(this.termTagLabel, resources.GetString("termTagLabel.ToolTip"));
            // 
            // termTagTextBox
            // 
            resources.ApplyResources(this.termTagTextBox, "termTagTextBox");
            this.termTagTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.errorProvider1.SetError(this.termTagTextBox, resources.GetString("termTagTextBox.Error"));
            this.termTagTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.errorProvider1.SetIconAlignment(this.termTagTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTagTextBox, ((int)(resources.GetObject("termTagTextBox.IconPadding"))));
            this.termTagTextBox.Name = "termTagTextBox";
            this.termTagTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.termTagTextBox, resources.GetString("termTagTextBox.ToolTip"));
            // 
            // termLabel
            // 
            resources.ApplyResources(this.termLabel, "termLabel");
            this.errorProvider1.SetError(this.termLabel, resources.GetString("termLabel.Error"));
            this.termLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.termLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termLabel, ((int)(resources.GetObject("termLabel.IconPadding"))));
            this.termLabel.Name = "termLabel";
            this.toolTip1.SetToolTip(this.termLabel, resources.GetString("termLabel.ToolTip"));
            // 
            // termTextBox
            // 
            resources.ApplyResources(this.termTextBox, "termTextBox");
            this.termTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.errorProvider1.SetError(this.termTextBox, resources.GetString("termTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.termTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTextBox, ((int)(resources.GetObject("termTextBox.IconPadding"))));
            this.termTextBox.Name = "termTextBox";
            this.termTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.termTextBox, resources.GetString("termTextBox.ToolTip"));
            this.termTextBox.Click += new System.EventHandler(this.termTextBox_Click);
            this.termTextBox.TextChanged += new System.EventHandler(this.termTextBox_TextChanged);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.errorProvider1.SetError(this.okButton, resources.GetString("okButton.Error"));
            this.errorProvider1.SetIconAlignment(this.okButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("okButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.okButton, ((int)(resources.GetObject("okButton.IconPadding"))));
            this.okButton.Name = "okButton";
            this.toolTip1.SetToolTip(this.okButton, resources.GetString("okButton.ToolTip"));
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.CausesValidation = false;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider1.SetError(this.closeButton, resources.GetString("closeButton.Error"));
            this.errorProvider1.SetIconAlignment(this.closeButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("closeButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.closeButton, ((int)(resources.GetObject("closeButton.IconPadding"))));
            this.closeButton.Name = "closeButton";
            this.toolTip1.SetToolTip(this.closeButton, resources.GetString("closeButton.ToolTip"));
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // userControlPlaceHolderPanel
            // 
            resources.ApplyResources(this.userControlPlaceHolderPanel, "userControlPlaceHolderPanel");
            this.errorProvider1.SetError(this.userControlPlaceHolderPanel, resources.GetString("userControlPlaceHolderPanel.Error"));
            this.errorProvider1.SetIconAlignment(this.userControlPlaceHolderPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("userControlPlaceHolderPanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.userControlPlaceHolderPanel, ((int)(resources.GetObject("userControlPlaceHolderPanel.IconPadding"))));
            this.userControlPlaceHolderPanel.Name = "userControlPlaceHolderPanel";
            this.toolTip1.SetToolTip(this.userControlPlaceHolderPanel, resources.GetString("userControlPlaceHolderPanel.ToolTip"));
            // 
            // termDetailsToolStrip
            // 
            resources.ApplyResources(this.termDetailsToolStrip, "termDetailsToolStrip");
            this.termDetailsToolStrip.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.errorProvider1.SetError(this.termDetailsToolStrip, resources.GetString("termDetailsToolStrip.Error"));
            this.termDetailsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.errorProvider1.SetIconAlignment(this.termDetailsToolStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termDetailsToolStrip.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termDetailsToolStrip, ((int)(resources.GetObject("termDetailsToolStrip.IconPadding"))));
            this.termDetailsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generalToolStripButton,
            this.synonymsToolStripButton,
            this.relationshipsToolStripButton,
            this.subArtifactMetapropertiesToolStripButton,
            this.mergeToolStripButton,
            this.suggestionsToolStripButton,
            this.modelsToolStripButton,
            this.subArtifactImageToolStripButton,
            this.videoToolStripButton,
            this.advancedToolStripButton});
            this.termDetailsToolStrip.Name = "termDetailsToolStrip";
            this.toolTip1.SetToolTip(this.termDetailsToolStrip, resources.GetString("termDetailsToolStrip.ToolTip"));
            // 
            // generalToolStripButton
            // 
            resources.ApplyResources(this.generalToolStripButton, "generalToolStripButton");
            this.generalToolStripButton.Checked = true;
            this.generalToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.generalToolStripButton.Name = "generalToolStripButton";
            this.generalToolStripButton.Click += new System.EventHandler(this.generalToolTripButton_Click);
            // 
            // synonymsToolStripButton
            // 
            resources.ApplyResources(this.synonymsToolStripButton, "synonymsToolStripButton");
            this.synonymsToolStripButton.Name = "synonymsToolStripButton";
            this.synonymsToolStripButton.Click += new System.EventHandler(this.synonymsToolStripButton_Click);
            // 
            // relationshipsToolStripButton
            // 
            resources.ApplyResources(this.relationshipsToolStripButton, "relationshipsToolStripButton");
            this.relationshipsToolStripButton.Name = "relationshipsToolStripButton";
            this.relationshipsToolStripButton.Click += new System.EventHandler(this.relationshipsToolStripButton_Click);
            // 
            // subArtifactMetapropertiesToolStripButton
            // 
            resources.ApplyResources(this.subArtifactMetapropertiesToolStripButton, "subArtifactMetapropertiesToolStripButton");
            this.subArtifactMetapropertiesToolStripButton.Image = global::Cake.DomainReuser.Properties.Resources.Metaproperties;
            this.subArtifactMetapropertiesToolStripButton.Name = "subArtifactMetapropertiesToolStripButton";
            this.subArtifactMetapropertiesToolStripButton.Click += new System.EventHandler(this.subArtifactMetapropertiesToolStripButton_Click);
            // 
            // mergeToolStripButton
            // 
            resources.ApplyResources(this.mergeToolStripButton, "mergeToolStripButton");
            this.mergeToolStripButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mergeToolStripButton.Name = "mergeToolStripButton";
            this.mergeToolStripButton.Click += new System.EventHandler(this.fusionToolStripButton_Click);
            // 
            // suggestionsToolStripButton
            // 
            resources.ApplyResources(this.suggestionsToolStripButton, "suggestionsToolStripButton");
            this.suggestionsToolStripButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.suggestionsToolStripButton.Name = "suggestionsToolStripButton";
            this.suggestionsToolStripButton.Click += new System.EventHandler(this.suggestionsToolStripButton_Click);
            // 
            // modelsToolStripButton
            // 
            resources.ApplyResources(this.modelsToolStripButton, "modelsToolStripButton");
            this.modelsToolStripButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.modelsToolStripButton.Name = "modelsToolStripButton";
            this.modelsToolStripButton.Click += new System.EventHandler(this.modelsToolStripButton_Click);
            // 
            // subArtifactImageToolStripButton
            // 
            resources.ApplyResources(this.subArtifactImageToolStripButton, "subArtifactImageToolStripButton");
            this.subArtifactImageToolStripButton.Name = "subArtifactImageToolStripButton";
            this.subArtifactImageToolStripButton.Click += new System.EventHandler(this.subArtifactImageToolStripButton_Click);
            // 
            // videoToolStripButton
            // 
            resources.ApplyResources(this.videoToolStripButton, "videoToolStripButton");
            this.videoToolStripButton.Name = "videoToolStripButton";
            // 
            // advancedToolStripButton
            // 
            resources.ApplyResources(this.advancedToolStripButton, "advancedToolStripButton");
            this.advancedToolStripButton.Name = "advancedToolStripButton";
            this.advancedToolStripButton.Click += new System.EventHandler(this.advancedToolStripButton_Click);
            // 
            // TermThesaurusDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this.termDetailsToolStrip);
            this.Controls.Add(this.termGroupBox);
            this.Controls.Add(this.userControlPlaceHolderPanel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.closeButton);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "TermThesaurusDetails";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Leave += new System.EventHandler(this.TermThesaurusDetails_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.termGroupBox.ResumeLayout(false);
            this.termGroupBox.PerformLayout();
            this.termDetailsToolStrip.ResumeLayout(false);
            this.termDetailsToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer container, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox termGroupBox;
        private System.Windows.Forms.Label termLabel;
        /// <summary>
        /// Holds at most one child at a time; only ChangeOption adds to it, and it is emptied
        /// directly by UpdateUI when there is no term.
        /// </summary>
        private System.Windows.Forms.Panel userControlPlaceHolderPanel;
        /// <summary>
        /// Read-only in the designer. Clicking it opens the rename window, and its width is
        /// recomputed by SetVisibleTermTagLabelAndTextBox.
        /// </summary>
        private System.Windows.Forms.TextBox termTextBox;
        /// <summary>
        /// CausesValidation is false in the designer, so clicking it does not trigger validation
        /// before the close logic runs.
        /// </summary>
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button okButton;
        /// <summary>
        /// Its Enabled state doubles as the marker UpdateUI uses to know whether the general child
        /// must be shown again.
        /// </summary>
        private System.Windows.Forms.ToolStrip termDetailsToolStrip;
        private System.Windows.Forms.ToolStripButton generalToolStripButton;
        private System.Windows.Forms.ToolStripButton relationshipsToolStripButton;
        private System.Windows.Forms.ToolStripButton synonymsToolStripButton;
        private System.Windows.Forms.ToolStripButton suggestionsToolStripButton;
        private System.Windows.Forms.ToolStripButton mergeToolStripButton;
        private System.Windows.Forms.ToolStripButton advancedToolStripButton;
        private System.Windows.Forms.ToolStripButton modelsToolStripButton;
        private System.Windows.Forms.ToolStripButton subArtifactImageToolStripButton;
        private System.Windows.Forms.ToolStripButton subArtifactMetapropertiesToolStripButton;
        private System.Windows.Forms.ToolStripButton videoToolStripButton;
        /// <summary>
        /// Its X position anchors the name-box width in SetVisibleTermTagLabelAndTextBox.
        /// </summary>
        private System.Windows.Forms.Label termTagLabel;
        private System.Windows.Forms.TextBox termTagTextBox;
        #endregion

        #endregion
    }
}
