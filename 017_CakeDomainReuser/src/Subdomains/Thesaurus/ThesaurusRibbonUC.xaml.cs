/*
 * A WPF user control that shows and edits one thesaurus term. It has an editable name box, a box
 * for the term's kind, and a ribbon of ButtonImage buttons; each button swaps MyContentControl to
 * its own detail panel. The panels are created lazily by the *Clicked methods, which store them in
 * ViewModel.StackControls keyed by their button, and BuildButtonsRibbon replaces that dictionary,
 * so an Init overload must run before anything else. ChangeTerm sets the selected KE, refreshes
 * the name and kind boxes through UpdateUI and passes the term to the current panel. Accept writes
 * edits from the name box, the general panel and the advanced panel through dataStore.Vocabulary,
 * then raises UpdateFormAfterEdit. Events from the panels are re-raised through this control's own
 * events, and Dispose removes those subscriptions.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties;
using Cake.DomainReuser.Subdomains.Metadata;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.AdvancedDetail;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.GeneralDetail;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Images;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Models;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Relationships;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Suggestions;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Terms;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.ThesaurusLibrary;
using Cake.Utilities;
using Cake.Utilities.My;
using KnowledgeManager.PL.Terminology.TermEdition.TranslationsUserControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.Controls;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    public partial class ThesaurusRibbonUC : UserControl, IDisposable
    {
        #region Events

        /// <summary>
        /// Backing field for IsReadOnlyRibbon. Init(dataStore, IsReadOnly) or the setter stores it,
        /// and the getter may overwrite it. UpdateUI reads the field directly, so it enables the
        /// text boxes from the last stored value without re-running the privilege check.
        /// </summary>
        private bool _isReadOnly;
        /// <summary>
        /// The panel currently shown, if it implements IThesaurusTermControl. ChangeOption sets it
        /// to null when the new panel does not implement that interface. ChangeTerm treats null as
        /// "no general panel yet" and builds one.
        /// </summary>
        private KnowledgeManager.PL.Thesaurus.IThesaurusTermControl termDetails;
        /// <summary>
        /// The term shown by the whole ribbon. Every *Clicked method hands it to its panel's Init
        /// or ChangeTerm, so it must be set before a panel is created or switched to.
        /// </summary>
        private KE selectedKE;
        /// <summary>
        /// Created by two of the Init overloads but never placed in StackControls. It is reached
        /// only through ClearContents, the visibility toggle and Dispose.
        /// </summary>
        private TermSuggestions suggestions;
        /// <summary>
        /// Set only by the four-argument Init. ChangeTerm uses it together with _showModels to
        /// choose the first panel after building the general one. PropertiesClicked also passes
        /// both values to MetapropertiesUC.Init.
        /// </summary>
        private bool _showMetaproperties;
        private bool _showModels;
        /// <summary>
        /// indca si se esta utilizando el xqa o no, esto se usa para saber si hay que ocultar el
        /// Content de la imagens y models (aunque por configuracion si que este activo)
        /// </summary>
        private bool _isXQA;
        /// <summary>
        /// Normalized name recorded by UpdateUI each time a term is shown. ModifyTermName writes it
        /// back into the name box when the user declines a rename.
        /// </summary>
        private string _oldTermName;
        /// <summary>
        /// Supplies Engine and Vocabulary to this control and to every panel. Each Init assigns it.
        /// Most methods dereference it without a null check, so an Init must come first, and
        /// Dispose sets it back to null.
        /// </summary>
        DataStore dataStore;

        /// <summary>
        /// Each button field stays null unless BuildButtonsRibbon created that button. The field
        /// also serves as the key under which the button's panel is stored in
        /// ViewModel.StackControls.
        /// </summary>
        public ButtonImage _termButton;
        public ButtonImage _relationshipsButton;
        public ButtonImage _synonymsButton;
        public ButtonImage _propertiesButton;
        public ButtonImage _modelsButton;
        public ButtonImage _imagesButton;
        public ButtonImage _advancedButton;
        /// <summary>
        /// ClearButtons leaves these last two fields untouched; only BuildButtonsRibbon (when it
        /// creates them) and Dispose assign them.
        /// </summary>
        public ButtonImage _translationsButton;
        public ButtonImage _metadataInstancesButton;

        #region Delegates

        /// <summary>
        /// Same parameter list as the UpdateRSHPInTree delegates of GeneralDetailUserControl and
        /// RelationshipsTabControl, so relationships_UpdateRSHP can relay both.
        /// </summary>
        public delegate void UpdateRSHPInTree(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship,
            bool buttonRelationships);
        public delegate void UpdateSynonymForOperationReplaceInTree(KE synonymKE);
        public delegate void NavigateBreadCrumbInTree(List<KE> path, int termIndex);
        /// <summary>
        /// Returns whether the merge happened; cancel reports whether the user cancelled it.
        /// </summary>
        public delegate bool MergeTermsEventHandler(KE sourceKE, KE destinationKE, out bool cancel);
        public delegate bool MergeTerm_FromDragVocabularyEventHandler(Term draggedTerm, Term selectedTerm, out bool cancel);
        public delegate void OpenFormTerm(KE openFormTerm);
        public delegate void UpdateFormAfterEditEventHandler(KE editingKE, bool openEditForm, bool changeTermFromOtherTermInOntology, Term modifierTerm);
        public delegate void SelectTerm(Term term);
        public delegate void RefreshPendingSuggestionsEventHandler(object sender, SuggestionType suggestionType);
        public delegate void AddOrDeleteSubArtifactInTermEventHandler(KE originalKEToDrawArtifactContent, bool delete);
        public delegate void ModifySizeDetailsTermEventHandler();
        #endregion Delegates

        #region Tree

        /// <summary>
        /// Evento para recargar el RSHP del termino seleccionado en el arbol de terminos
        /// </summary>
        public event UpdateRSHPInTree UpdateRSHP;
        /// <summary>
        /// Raised when the synonyms grid reports a synonym affected by a replace operation.
        /// </summary>
        public event UpdateSynonymForOperationReplaceInTree UpdateSynonym;
        /// <summary>
        /// Raised when the general panel's breadcrumb is used, via
        /// HearAndPropagate_NavigateBreadCrumb.
        /// </summary>
        public event NavigateBreadCrumbInTree NavigateBreadCrumb;

        #endregion Tree

        #region General

        /// <summary>
        /// If several handlers subscribe, the C# multicast call keeps only the return value and out
        /// value of the last one.
        /// </summary>
        public event MergeTermsEventHandler MergeTerms_WithPreview;
        public event MergeTerm_FromDragVocabularyEventHandler MergeTerm_FromDragVocabulary;
        public event OpenFormTerm OpenForm;
        public event UpdateFormAfterEditEventHandler UpdateFormAfterEdit;
        public event SelectTerm TermSelected;
        /// <summary>
        /// Copied onto a relationships panel only at the moment that panel is created. Handlers
        /// added to this event afterwards do not reach a panel that already exists.
        /// </summary>
        public event RefreshPendingSuggestionsEventHandler OnRefreshPendingSuggestions;
        /// <summary>
        /// Like OnRefreshPendingSuggestions, this is copied onto the properties panel only when
        /// that panel is created.
        /// </summary>
        public event AddOrDeleteSubArtifactInTermEventHandler AddOrDeleteSubArtifactInTerm;
        /// <summary>
        /// Raised when the properties panel or the images panel is created for the first time, not
        /// when it is shown again.
        /// </summary>
        public event ModifySizeDetailsTermEventHandler ModifySizeDetailsTerm;
        /// <summary>
        /// These four are relayed from the image and model panels' buttons. They are wired only if
        /// a term was selected when that panel was created.
        /// </summary>
        public event RoutedEventHandler DeleteImageClicked;
        public event RoutedEventHandler DeleteModelClicked;
        public event RoutedEventHandler EditModelClicked;
        public event RoutedEventHandler AddModelClicked;

        #endregion General

        #endregion Events

        #region Properties

        /// <summary>
        /// establece si se esta visualizando en modo solo lectura. True => modo solo lectura
        /// </summary>
        public bool IsReadOnlyRibbon
        {
            get
            {
                // When Program.Zaldatix is set and the engine has an active user, each read
                // recomputes the value from CanEditPivotTerms. This overrides whatever the setter
                // or Init stored.
                if (Program.Zaldatix)
                {
                    // When Engine or ActiveUser is missing, the stored value is returned unchanged
                    // even with Program.Zaldatix set.
                    if (dataStore != null && dataStore.Engine != null && dataStore.Engine.ActiveUser != null)
                    {
                        _isReadOnly = !dataStore.Engine.ActiveUser.Privileges.CanEditPivotTerms;
                    }
                }
                return _isReadOnly;
            }
            set
            {
                // Stores only. With Program.Zaldatix and an active user, the next read replaces
                // this value.
                _isReadOnly = value;
            }
        }

        public KE SelectedKE
        {
            get { return selectedKE; }
            // Assigns without refreshing any panel. ChangeTerm is the path that also updates the
            // UI.
            set { selectedKE = value; }
        }

        /// <summary>
        /// Retorna el boton Close
        /// </summary>
        /// <returns></returns>
        public Button CloseButton()
        {
            // cancelButton comes from the XAML part of this class.
            return cancelButton;
        }

        /// <summary>
        /// Returns bool indicating if button Translations should be visible
        /// </summary>
        public bool TranslationsButtonVisible
        {
            get
            {
                // Returns true unconditionally. Whether the translations button appears is decided
                // by further checks inside BuildButtonsRibbon.
                return true;
            }
        }

        /// <summary>
        /// Returns bool indicating if button terms should be visible
        /// </summary>
        public bool TermButtonVisible
        {
            get
            {
                // This and the next two return true, so in BuildButtonsRibbon only the properties,
                // models, images and advanced flags can make _isXQA true.
                return true;
            }
        }

        /// <summary>
        /// Returns bool indicating if button synonyms should be visible
        /// </summary>
        public bool SynonymsButtonVisible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns bool indicating if button relationships should be visible
        /// </summary>
        public bool RshpButtonVisible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns bool indicating if button properties should be visible
        /// </summary>
        public bool PropertiesButtonVisible
        {
            get
            {
                // False when Program.Ralsaren is set. Through BuildButtonsRibbon that also makes
                // _isXQA true.
                return !Program.Ralsaren;
            }
        }

        /// <summary>
        /// Returns bool indicating if button models should be visible
        /// </summary>
        public bool ModelsButtonVisible
        {
            get
            {
                // Hidden when either Program.Zaldatix or Program.Ralsaren is set. The images
                // button below follows the same rule.
                return !Program.Zaldatix && !Program.Ralsaren;
            }
        }

        /// <summary>
        /// Returns bool indicating if button images should be visible
        /// </summary>
        public bool ImagesButtonVisible
        {
            get
            {
                return !Program.Zaldatix && !Program.Ralsaren;
            }
        }

        /// <summary>
        /// Returns bool indicating if button advanced should be visible
        /// </summary>
        public bool AdvancedButtonVisible
        {
            get
            {
                // Hidden only under Program.Ralsaren. When absent, Init never pre-creates the
                // advanced panel for a button, and Accept skips the advanced save.
                return !Program.Ralsaren;
            }
        }

        #endregion Properties

        #region Get Controls

        /// <summary>
        /// Each property looks up the panel stored under its button in ViewModel.StackControls.
        /// Callers treat null as "not created yet", and the *Clicked methods are the only code that
        /// creates and stores panels.
        /// </summary>
        private GeneralDetailUserControl general { get { return ViewModel.GetWpfUserControlFromStack<GeneralDetailUserControl>(_termButton); } }
        private RelationshipsContainer relationships { get { return ViewModel.GetWpfUserControlFromStack<RelationshipsContainer>(_relationshipsButton); } }
        private SynonymsContainer synonyms { get { return ViewModel.GetWpfUserControlFromStack<SynonymsContainer>(_synonymsButton); } }
        private TermModelContainer modelTerm { get { return ViewModel.GetWpfUserControlFromStack<TermModelContainer>(_modelsButton); } }
        private ImageUserControl imageTerm { get { return ViewModel.GetWpfUserControlFromStack<ImageUserControl>(_imagesButton); } }
        /// <summary>
        /// Fully qualified so it resolves to the wizard's MetapropertiesUC, the type
        /// PropertiesClicked creates and stores.
        /// </summary>
        private Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties.MetapropertiesUC metapropertiesTerm { get { return ViewModel.GetWpfUserControlFromStack<Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties.MetapropertiesUC>(_propertiesButton); } }
        private AdvancedDetailUserControl termEditionUserControl { get { return ViewModel.GetWpfUserControlFromStack<AdvancedDetailUserControl>(_advancedButton); } }
        #endregion Get Controls

        #region UserControl

        public ThesaurusRibbonUC()
        {
            // ViewModel must exist before InitializeComponent and before any Init, because
            // ClearButtons and BuildButtonsRibbon use its collections.
            ViewModel = new ThesaurusRibbonViewModel();
            this.InitializeComponent();
            // The ribbon buttons bind to ViewModel.CommandButtons through this DataContext.
            this.DataContext = ViewModel;
        }

        /// <summary>
        /// Inicializa el usercontrol y los controles que contiene
        /// </summary>
        /// <param name="dataStore">BLL</param>
        /// <returns>True -> se ha realizado con exito, False -> No se ha realizado bien</returns>
        public bool Init(DataStore dataStore, bool showMetaproperties, bool showModels, bool showTranslations)
        {
            // In this overload the result is true, because nothing inside can set it to false.
            bool successful = true;
            this.dataStore = dataStore;
            if (successful)
            {
                _showMetaproperties = showMetaproperties;
                _showModels = showModels;
                ClearButtons();
                // Term, synonyms, relationships, images and advanced are passed false, so this
                // mode always gets _isXQA true. Example: showMetaproperties true, showModels
                // false, showTranslations false yields a ribbon with only the properties button.
                BuildButtonsRibbon(false, false, false, showMetaproperties, showModels, false, false, showTranslations);
                // The button strip is collapsed to zero height and the name box disabled, so the
                // user works only through the panel that ChangeTerm opens.
                this.ButtonsStackPanel.Height = 0;
                TermRichTextBox.IsEnabled = false;
                // StackControls has just been replaced and this mode has no term button, so no
                // general panel can have been stored. termDetails therefore ends up null, and the
                // first ChangeTerm takes its building branch.
                termDetails = general;
            }
            return successful;
        }

        /// <summary>
        /// Inicializa el usercontrol y los controles que contiene
        /// </summary>
        /// <param name="dataStore">BLL</param>
        /// <param name="IsReadOnly">True -> si se quieren deshabilitar los controles que intervienen en la modificación controles. False -> se permite la modificación</param>
        /// <returns>True -> se ha realizado con exito, False -> No se ha realizado bien</returns>
        public bool Init(DataStore dataStore, bool IsReadOnly = false)
        {
            bool successful = true;
            this.dataStore = dataStore;
            // Stored before any panel is built, because the panels created below read
            // IsReadOnlyRibbon during their Init.
            _isReadOnly = IsReadOnly;
            if (successful)
            {
                ClearButtons();
                // Here the Program flags decide the buttons through the visibility properties.
                BuildButtonsRibbon(TermButtonVisible, SynonymsButtonVisible, RshpButtonVisible,
                    PropertiesButtonVisible, ModelsButtonVisible, ImagesButtonVisible, AdvancedButtonVisible, TranslationsButtonVisible);

                if (relationships == null)
                {
                    // Pre-loaded with justLoad true: the panel is created and stored but not
                    // shown.
                    RelationshipsClicked(_relationshipsButton, true);
                }
                if (suggestions == null)
                {
                    suggestions = new TermSuggestions();
                }
                if (synonyms == null)
                {
                    // Called without justLoad, so the synonyms panel is shown. The advanced panel
                    // shown just after replaces it, which leaves advanced on display when Init
                    // returns, if its button exists.
                    SynonymsClicked(_synonymsButton);
                }
                if (termEditionUserControl == null)
                {
                    AdvancedClicked(_advancedButton);
                }
                // Overwrites the panel that ChangeOption just recorded. No general panel has been
                // stored in the new dictionary, so this is normally null and the next ChangeTerm
                // builds the general panel.
                termDetails = general;

                this.ButtonsStackPanel.Height = 0;
            }
            return successful;
        }

        /// <summary>
        /// Inicializa el usercontrol y los controles que contiene
        /// </summary>
        /// <param name="dataStore">BLL</param>
        /// <param name="selectedKE">termino seleccionado</param>
        /// <param name="showCloseButton">True-> si vamos a mostrar el botonde cerrar, False -> no se visualiza</param>
        /// <returns>True -> se ha realizado con exito, False -> No se ha realizado bien</returns>
        public bool Init(DataStore dataStore, KE selectedKE, bool showCloseButton)
        {
            bool successful = true;
            this.dataStore = dataStore;
            if (successful)
            {
                ClearButtons();
                // When Program.Ralsaren is false, every button is built regardless of the
                // visibility properties, so _isXQA ends up false.
                if (!Program.Ralsaren)
                {
                    // Forces all eight flags true, so _isXQA becomes false even if a visibility
                    // property would hide a button.
                    BuildButtonsRibbon(true, true, true, true, true, true, true, true);
                }
                else
                {
                    BuildButtonsRibbon(TermButtonVisible, SynonymsButtonVisible, RshpButtonVisible,
                    PropertiesButtonVisible, ModelsButtonVisible, ImagesButtonVisible, AdvancedButtonVisible, TranslationsButtonVisible);
                }

                // Any exception while building panels or loading the term is logged. Init then
                // returns false, and the cursor is still reset.
                try
                {
                    this.Cursor = System.Windows.Input.Cursors.Wait;
                    if (relationships == null)
                    {
                        RelationshipsClicked(_relationshipsButton, true);
                    }
                    if (suggestions == null)
                    {
                        suggestions = new TermSuggestions();
                    }
                    if (synonyms == null)
                    {
                        // Unlike the two-argument Init, synonyms is only pre-loaded here. The
                        // general panel shown by TermClicked is the one the user sees.
                        SynonymsClicked(_synonymsButton, true);
                    }
                    if (termEditionUserControl == null)
                    {
                        AdvancedClicked(_advancedButton);
                    }

                    // Assigned before ChangeTerm, so ChangeTerm sees the same reference and
                    // computes termChanged as false. It therefore skips its reload of the term,
                    // synonyms and relationships panels, and TermClicked on the next line shows
                    // the general panel for this term.
                    this.selectedKE = selectedKE;
                    TermClicked(_termButton);
                    termDetails = general;

                    // false keeps ChangeTerm from calling TermClicked again at its end.
                    ChangeTerm(selectedKE, false);

                }
                catch (Exception ex)
                {
                    Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                    successful = false;
                }
                finally
                {
                    this.Cursor = null;
                }
            }
            return successful;
        }

        private void ClearButtons()
        {
            // Empties the ribbon's buttons. ViewModel.StackControls is left as it is until
            // BuildButtonsRibbon replaces the dictionary.
            ViewModel.CommandButtons.Clear();
            _termButton = null;
            _relationshipsButton = null;
            _synonymsButton = null;
            _propertiesButton = null;
            _modelsButton = null;
            _imagesButton = null;
            _advancedButton = null;
        }

        /// <summary>
        /// Hace visible o no todos los controles que no son de términos o consultar terminos
        /// </summary>
        /// <param name="visible"></param>
        public void VisibleOrNotVisibleContentWhenNotTermsOrTermsInThesaurus(bool visible)
        {
            // Only panels that already exist are touched. Panels created later start with their
            // default visibility.
            if (general != null) general.Visibility = visible.ToVisibility();
            if (relationships != null) relationships.Visibility = visible.ToVisibility();
            if (suggestions != null) suggestions.Visible = visible;
            if (synonyms != null) synonyms.Visibility = visible.ToVisibility();
            if (termEditionUserControl != null) termEditionUserControl.Visibility = visible.ToVisibility();
            if (modelTerm != null) modelTerm.Visibility = visible.ToVisibility();
            if (imageTerm != null) imageTerm.Visibility = visible.ToVisibility();

            if (!visible)//se oculta el contenedor general de los controles
            {
                // Hiding also collapses the group box holding the name and kind boxes to zero
                // height.
                termGroupBox.Height = 0;
            }
        }

        private bool relationships_MergeTerms_WithPreview(KE sourceKE, KE destinationKE, out bool cancel)
        {
            // With no subscriber the result is "not merged, not cancelled", so the caller goes on
            // as if the user declined.
            bool merged = false;
            cancel = false;
            if (MergeTerms_WithPreview != null)
            {
                merged = MergeTerms_WithPreview(sourceKE, destinationKE, out cancel);
            }
            return merged;
        }

        private bool fusionTerms_MergeTerm_FromDragVocabulary(Term draggedTerm, Term selectedTerm, out bool cancel)
        {
            // Same relay pattern as the merge above, for a term dragged from the vocabulary onto
            // the selected one.
            bool merged = false;
            cancel = false;
            if (MergeTerm_FromDragVocabulary != null)
            {
                merged = MergeTerm_FromDragVocabulary(draggedTerm, selectedTerm, out cancel);
            }
            return merged;
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // The edits are saved first. Failures show their own message, but the window below is
            // closed whatever Accept returns.
            Accept(false);
            // Closes the host window only when this control sits directly in a Grid whose parent
            // is the window.
            DependencyObject top = this.Parent;
            if (top != null && top is Grid)
            {
                Grid grid = (Grid)top;
                Window window = (Window)grid.Parent;
                if (window != null)
                {
                    if (window is Window)
                    {
                        window.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Cierra la ventana
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void closeButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes without saving. Any exception while walking the parents is logged instead of
            // thrown.
            try
            {
                DependencyObject top = this.Parent;
                if (top != null && top is Grid)
                {
                    Grid grid = (Grid)top;
                    Window window = (Window)grid.Parent;
                    if (window != null)
                    {
                        if (window is Window)
                        {
                            window.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
        }

        private void DeleteImage_Click(object sender, RoutedEventArgs e)
        {
            // The four relays below pass on the original sender and arguments unchanged.
            DeleteImageClicked?.Invoke(sender, e);
        }

        private void DeleteModel_Click(object sender, RoutedEventArgs e)
        {
            DeleteModelClicked?.Invoke(sender, e);
        }

        private void EditModel_Click(object sender, RoutedEventArgs e)
        {
            EditModelClicked?.Invoke(sender, e);
        }

        private void AddModel_Click(object sender, RoutedEventArgs e)
        {
            AddModelClicked?.Invoke(sender, e);
        }

        public void HearAndPropagate_NavigateBreadCrumb(List<KE> path, int termIndex)
        {
            // Public so a host can forward breadcrumb navigation it hears elsewhere.
            if (NavigateBreadCrumb != null)
            {
                NavigateBreadCrumb(path, termIndex);
            }
        }

        private void relationships_OpenForm(KE openFormTerm)
        {
            if (OpenForm != null)
            {
                OpenForm(openFormTerm);
            }
        }

        private void relationships_UpdateRSHP(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship,
            bool buttonRelationships)
        {
            if (UpdateRSHP != null)
            {
                UpdateRSHP(sourceKE, destinationKE, selectedSemantic, actionRelationship, buttonRelationships);
            }
        }

        private void synonyms_UpdateSynonym(KE synonymKE)
        {
            if (UpdateSynonym != null)
            {
                UpdateSynonym(synonymKE);
            }
        }

        private void general_UpdateFormAfterEdit(KE editingKE, bool openEditForm, bool changeTermFromOtherTermInOntology, Term modifierTerm)
        {
            if (UpdateFormAfterEdit != null)
            {
                // Forwards this control's selectedKE rather than the editingKE argument, so
                // subscribers always get the ribbon's current term.
                UpdateFormAfterEdit(selectedKE, openEditForm, changeTermFromOtherTermInOntology, modifierTerm);
            }
        }

        private void termEditionUserControl_UpdateFormAfterEdit()
        {
            if (UpdateFormAfterEdit != null)
            {
                // The advanced panel's event carries no arguments, so the ribbon supplies its own
                // term with both flags false and no modifier term.
                UpdateFormAfterEdit(selectedKE, false, false, null);
            }
        }

        private void relationships_TermSelected(Term term)
        {
            if (TermSelected != null)
            {
                TermSelected(term);
            }
        }

        public void SetNormalizedNameSelected()
        {
            // Moving the caret to the document start before SelectAll keeps the selection starting
            // at the beginning when focus is given back.
            TermRichTextBox.CaretPosition = TermRichTextBox.CaretPosition.DocumentStart;
            TermRichTextBox.SelectAll();
            TermRichTextBox.Focus();
        }

        #endregion UserControl

        #region Visualizar opciones

        protected void ChangeOption(ButtonImage optionButton, UserControl newUserControl)
        {
            try
            {
                this.Cursor = Cursors.Wait;
                // Both editing panels check their pending changes for the selected term before the
                // view switches, whichever panel is being left.
                if (general != null)
                    general.CheckModificationsInSelectedTerm();
                if (termEditionUserControl != null)
                    termEditionUserControl.CheckModificationsInSelectedTerm();

                newUserControl.InvalidateVisual();

                // A null button, as when a panel has no ribbon button, switches content without
                // changing any highlight.
                if (optionButton != null)
                {
                    //Clean isOn icons
                    foreach (KeyValuePair<ButtonImage, UserControl> item in ViewModel.StackControls)
                    {
                        if (item.Key != null)
                        {
                            item.Key.ButtonEffect = null;
                        }
                    }

                    //Set isOn icon
                    DropShadowEffect effect = new DropShadowEffect();
                    effect.ShadowDepth = 0;
                    effect.Color = (Color)ColorConverter.ConvertFromString("#009de6");
                    effect.Opacity = 50;
                    effect.BlurRadius = 3;
                    optionButton.ButtonEffect = effect;
                }
                // Panels that do not implement IThesaurusTermControl leave termDetails null, and
                // the next ChangeTerm then builds the general panel again instead of forwarding
                // the term.
                termDetails = null;

                if (newUserControl is KnowledgeManager.PL.Thesaurus.IThesaurusTermControl)
                {
                    termDetails = (KnowledgeManager.PL.Thesaurus.IThesaurusTermControl)newUserControl;
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = null;
            }
        }
        #endregion Visualizar opciones

        #region Actualizar controles Thesaurus

        public void UpdateRSHPs(KE selectedKE)
        {
            // Passing null means "the current term"; a synonym is swapped for its head term first.
            selectedKE = CheckCorrectTermFromUpdate(selectedKE);
            if (relationships != null)
            {
                // The relationships control is re-initialized only when the repository has no
                // Artifact or no term resolved. Otherwise UpdateUI redraws it with the state it
                // already holds.
                if (dataStore.Vocabulary.ThesaurusRepository.Artifact == null || selectedKE == null)
                {
                    relationships.RelationshipsControl.Init(dataStore, selectedKE, IsReadOnlyRibbon);
                }
                relationships.RelationshipsControl.UpdateUI();
            }
        }

        public void UpdateSynonyms(KE selectedKE)
        {
            selectedKE = CheckCorrectTermFromUpdate(selectedKE);
            if (synonyms != null)
            {
                // Same rule as UpdateRSHPs, applied to the synonyms grid.
                if (dataStore.Vocabulary.ThesaurusRepository.Artifact == null || selectedKE == null)
                {
                    synonyms.SynonymControl.Init(dataStore, selectedKE, IsReadOnlyRibbon);
                }
                synonyms.SynonymControl.UpdateUI();
            }
        }

        public void UpdateModel(KE selectedKE)
        {
            selectedKE = CheckCorrectTermFromUpdate(selectedKE);
            // Nothing happens until the models panel exists. The images and properties updates
            // below behave the same way.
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

        private KE CheckCorrectTermFromUpdate(KE selectedKE)
        {
            if (selectedKE == null)
            {
                // Example: UpdateImage(null) with the ribbon showing "car" uses "car".
                selectedKE = this.selectedKE;
            }
            //correct the error from update the selected term (it is synonym from xqa and update rshps)
            if (selectedKE != null && selectedKE.Term != null && selectedKE.Term.IsSynonym)
            {
                // A synonym is replaced by its first head term from the engine, and ChangeTerm
                // moves the whole ribbon to that head term. Calling any Update* method with a
                // synonym therefore changes the ribbon's selected term as a side effect.
                selectedKE = dataStore.Engine.SCM_FirstHeadTermForTerm(selectedKE);
                ChangeTerm(selectedKE, false);
            }
            return selectedKE;
        }

        private bool Accept(bool closing)
        {
            bool saved = false;
            this.Cursor = Cursors.Wait;
            string errorMessage = null;
            Term resultTerm = null;
            List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> patNFills_Suggestion = null;

            try
            {
                // Every element in this control's logical tree must be free of binding validation
                // errors, and the new name must pass the duplicate check. Otherwise nothing is
                // saved and the result stays false.
                if (IsValid(this) && ValidateTermName())
                {
                    if (selectedKE != null)
                    {
                        Term term = null;
                        bool isVariability = false;
                        // For a variability term the edit goes to its original term, or to itself
                        // when none is found, and isVariability tells Term_Modify which case it
                        // is.
                        if (selectedKE.Term.IsVariabilityTerm)
                        {
                            isVariability = true;
                            term = selectedKE.Term.GetOriginalTermOrMyselfIfNotFound;
                        }
                        else
                        {
                            term = selectedKE.Term;
                        }

                        bool updateStoredSynonyms = false;
                        // The TextRange text ends with the paragraph break, which Trim removes
                        // together with surrounding spaces.
                        string newTermName = new TextRange(TermRichTextBox.Document.ContentStart, TermRichTextBox.Document.ContentEnd).Text;
                        newTermName = newTermName.Trim();
                        
                        // All four comparisons ignore case. Example: renaming "car" to "Car" with
                        // unchanged notes gives false here, so Term_Modify is not called and saved
                        // becomes true.
                        updateStoredSynonyms = string.Compare(term.NormalizedName, newTermName, true) != 0 ||
                               string.Compare(term.ClassificationCode, general.Classifier, true) != 0 ||
                            string.Compare(term.ScopeNote, general.Note, true) != 0 ||
                            string.Compare(term.HistoryNote, general.HistoricalNote, true) != 0;
                        if (updateStoredSynonyms)
                        {
                            // Only the name, classifier and both notes come from the editors.
                            // Every other argument is the term's own current value.
                            saved = dataStore.Vocabulary.ThesaurusRepository.Term_Modify(term, newTermName,
                            general.Classifier,
                            general.Note,
                            general.HistoricalNote,
                            term.Sources,
                            term.Acc_Key,
                            term.Acc_Alias,
                            term.Acc_ShpCode,
                            term.Gender,
                            term.Number,
                            term.AllowChangeGender,
                            term.AllowChangeNumber,
                            term.Role,
                            out resultTerm,
                            term.Idiom1,
                            term.Idiom2,
                            term.Idiom3,
                            term.Idiom4,
                            term.Kind,
                            isVariability);
                        }
                        else
                        {
                            saved = true;
                        }
                        // The advanced tab only takes part once it has been built and its semantic
                        // view model is valid. Otherwise saved keeps the result of the general save.
                        if (termEditionUserControl != null && termEditionUserControl.termSemanticControl1.ViewModel.IsValid())
                        {                            
                            // True when any advanced field differs from the term: kind,
                            // relationship type (including one newly set), language, clusters,
                            // gender or number and their change flags, synchronization, base
                            // corpus or the DF, TF and TFxDF statistics.
                            bool modifySubTerms =
                                     term.Kind.InternalCode != termEditionUserControl.TermTag.InternalCode ||
                                     (termEditionUserControl.RelationshipType != null && term.RSHP_Type != null && term.RSHP_Type.InternalCode != termEditionUserControl.RelationshipType.InternalCode) ||
                                     (termEditionUserControl.RelationshipType != null && term.RSHP_Type == null) ||
                                     term.Language.InternalCode != termEditionUserControl.TermLanguage.InternalCode ||
                                     term.HasChangesInClusters(termEditionUserControl.Clusters) ||
                                     term.Gender != termEditionUserControl.Gender ||
                                     term.AllowChangeGender != termEditionUserControl.AllowChangeGender ||
                                     term.Number != termEditionUserControl.Number ||
                                     term.AllowChangeNumber != termEditionUserControl.AllowChangeNumber ||
                                     term.Synchronize != termEditionUserControl.Synchronize ||
                                     term.App_BaseCorpus != termEditionUserControl.App_BaseCorpus ||
                                    term.DF != termEditionUserControl.DF ||
                                    term.TFxDF != termEditionUserControl.TFxDF ||
                                    term.TF != termEditionUserControl.TF;

                            // These four values are assigned to the in-memory term here whether or
                            // not modifySubTerms leads to CreateOrUpdateTerm.
                            term.Flag1 = termEditionUserControl.Flag1;
                            term.Flag2 = termEditionUserControl.Flag2;
                            term.Flag3 = termEditionUserControl.Flag3;
                            term.Revised = termEditionUserControl.Revised;
                            if (modifySubTerms)
                            {
                                bool modifiedByDestinationAndVariantesBelongsToDestination = false;
                                
                                // ValidateTerm must pass before CreateOrUpdateTerm runs. The
                                // result of this branch replaces the result of the general save
                                // above.
                                saved = dataStore.Vocabulary.ValidateTerm(term, newTermName,
            termEditionUserControl.TermTag,
            termEditionUserControl.Clusters,
            false, out patNFills_Suggestion,
            termEditionUserControl.EditingTerm.Acc_Key,
            termEditionUserControl.EditingTerm.Acc_Alias,
            termEditionUserControl.EditingTerm.Acc_ShpCode, out resultTerm, out errorMessage);
                                //esta función crea el término con los mismos datos que recibe de la vista, por eso
                                //todos los parámetros obligatorios
                                if (saved)
                                {
                                    // term is passed by ref, so after this call it may refer to a
                                    // different Term object than the one edited above.
                                    saved = dataStore.Vocabulary.CreateOrUpdateTerm(
                                        ref term,                                       
                                        newTermName, termEditionUserControl.TermTag, termEditionUserControl.Clusters,
                                        termEditionUserControl.EditingTerm.Language,
                                        modifyInternalDefaultDomainIfRootInTheOntology: true,
                                        termEditionUserControl.RelationshipType, termEditionUserControl.Gender, termEditionUserControl.AllowChangeGender,
                                        termEditionUserControl.Number, termEditionUserControl.AllowChangeNumber, termEditionUserControl.Synchronize,
                                        termEditionUserControl.App_BaseCorpus,
                                        termEditionUserControl.DF, termEditionUserControl.TFxDF, termEditionUserControl.TF,
                                        termEditionUserControl.EditingTerm.HistoryNote, termEditionUserControl.EditingTerm.Sources,
                                        termEditionUserControl.EditingTerm.ClassificationCode, termEditionUserControl.EditingTerm.ScopeNote,
                                        termEditionUserControl.EditingTerm.ScopeNoteB, 
                                        term.BelongsToDomain,
                                        termEditionUserControl.Flag1,
                                        termEditionUserControl.Flag2,
                                        termEditionUserControl.Flag3,
                                        termEditionUserControl.Revised,
                                        term.AccentsException,
                                        term.CustomCapitalization,
                                        out patNFills_Suggestion,
                                        null, null, null, null,
                                        out errorMessage, out resultTerm, out modifiedByDestinationAndVariantesBelongsToDestination,
                                        termEditionUserControl.EditingTerm.Acc_Key,
                                        termEditionUserControl.EditingTerm.Acc_Alias,
                                        termEditionUserControl.EditingTerm.Acc_ShpCode);

                                }
                            }
                            else
                            {
                                saved = true;
                            }
                        }
                    }

                    // Reached with saved true only when selectedKE was set, so subscribers are
                    // never told about a save that did not happen.
                    if (saved && UpdateFormAfterEdit != null)
                    {
                        bool changeTermFromOtherTermInOntology = false;
                        if (selectedKE != null)
                        {
                            // Example: selected "car", resultTerm "automobile" gives true;
                            // resultTerm "Car" gives false because the comparison ignores case.
                            changeTermFromOtherTermInOntology = resultTerm != null && string.Compare(selectedKE.Term.NormalizedName, resultTerm.NormalizedName, true) != 0;
                        }
                        UpdateFormAfterEdit(selectedKE, true, changeTermFromOtherTermInOntology, resultTerm);
                    }
                }
            }
            catch (ClassificationCodeAlreadyExistsInTheThesaususException exx)
            {
                // A duplicate classification code only reports its message. Any other exception
                // also selects the whole name so the user can retype it.
                saved = false;
                errorMessage = exx.Message;
            }
            catch (Exception e)
            {
                saved = false;
                errorMessage = e.Message;
                TermRichTextBox.SelectAll();
            }
            finally
            {
                this.Cursor = null;
            }
            // A failed validation at the top leaves errorMessage null, so Accept returns false
            // without showing a box.
            if (!saved && !string.IsNullOrWhiteSpace(errorMessage))
            {
                MessageBox.Show(errorMessage, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            return saved;
        }

        #endregion Actualizar controles Thesaurus

        #region Term-Boton Aceptar

        private bool ValidateTermName()
        {
            // A silent version of the check in ValidateTermName(out string): it returns the same
            // verdict but builds no message.
            bool valid = false;
           string txt = new TextRange(TermRichTextBox.Document.ContentStart, TermRichTextBox.Document.ContentEnd).Text;
            txt = txt.Trim();
            string txt2 = txt.ToLower();
            // Blank or whitespace-only text is never valid.
            if (txt.Length == 0 || String.IsNullOrWhiteSpace(txt))
            {
                valid = false;
            }
            else
            {
                if (selectedKE != null && selectedKE.Term != null && !String.IsNullOrWhiteSpace(txt))
                {
                    // Example: box "Car", term "car": the names match ignoring case, so the name
                    // is valid without asking the engine.
                    if (string.Compare(txt2, selectedKE.Term.NormalizedName, true) != 0)
                    {
                            // The lowercased name is looked up with the current term's kind. Any
                            // existing term under that name and kind makes the name invalid.
                            Term newTerm = dataStore.Engine.Term(txt2, selectedKE.Term.Kind, false, null);
                            if (newTerm != null)
                            {
                                valid = false;

                            }
                            else
                            {
                                valid = true;
                            }
                    }
                    else valid = true;
                }
                else
                {
                    valid = true;
                }
            }
            return valid;
        }

        internal void SetCloseButtonVisibility(bool visibility)
        {
            // Visibility and IsEnabled are set together, so a hidden close button also cannot be
            // reached by keyboard.
            cancelButton.Visibility = visibility.ToVisibility();
            cancelButton.IsEnabled = visibility;
        }

        private void Close()
        {
            try
            {
                // Saves first and only then closes the host. The type test below is an exact
                // match, so a parent whose type derives from Window is not closed.
                if (Accept(true))
                {
                    DependencyObject top = this.Parent;
                    if (top.GetType() != typeof(FluentRibbonKnowledgeMANAGERMenu))
                    {
                        if (top.GetType() == typeof(Window))
                        {
                            Window window = (Window)top;
                            window.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
        }
        #endregion Term-Boton Aceptar

        #region Rellenar información

        /// <summary>
        /// Rellenar información del usercontrol para el término seleccionado
        /// </summary>
        /// <param name="selectedKE">termino seleccionado</param>
        public void ChangeTerm(KE selectedKE, bool changeToSynonymsTab)
        {
            // The wait cursor is set for the whole application through Mouse.OverrideCursor and
            // cleared at the end of this method.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            VisibleOrNotVisibleContentWhenNotTermsOrTermsInThesaurus(true);
            // Compares references. Example: passing null gives false, but this.selectedKE still
            // becomes null, and UpdateUI then clears and disables everything.
            bool termChanged = selectedKE != null && selectedKE != this.selectedKE;
            this.selectedKE = selectedKE;

            // Reads the getter, so under Program.Zaldatix the user's privileges are re-evaluated
            // on each term change.
            TermRichTextBox.IsReadOnly = this.IsReadOnlyRibbon;
            TermTagRichTextBox.IsReadOnly = this.IsReadOnlyRibbon;
            //Change conditions
            if (termChanged)
            {
                // justLoad true refreshes these three panels for the new term without changing
                // which panel is on display.
                TermClicked(_termButton, true);
                SynonymsClicked(_synonymsButton, true);
                RelationshipsClicked(_relationshipsButton, true);
            }

            if (!this.IsEnabled)
            {
                this.IsEnabled = true;
            }

            // Refreshes the name and kind boxes and enables or disables the current panel before
            // termDetails receives the term.
            UpdateUI();
            if (termDetails == null)
            {
                // Same construction and wiring as TermClicked, repeated here because termDetails
                // is null at this point.
                GeneralDetailUserControl generalUC = new GeneralDetailUserControl();
                generalUC.NavigateBreadCrumb += new GeneralDetailUserControl.NavigateBreadCrumbInTree(HearAndPropagate_NavigateBreadCrumb);
                generalUC.UpdateRSHP += new GeneralDetailUserControl.UpdateRSHPInTree(relationships_UpdateRSHP);
                generalUC.UpdateFormAfterEdit += new GeneralDetailUserControl.UpdateFormAfterEditEventHandler(general_UpdateFormAfterEdit);
                generalUC.termDocumentationControl1.TermDocGroupBox.Margin = new Thickness(0);
                generalUC.Init(dataStore, selectedKE, this.IsReadOnlyRibbon);
                // Stored only when there is a term button. Without one, general still finds
                // nothing, so termDetails stays null.
                if (_termButton != null && !ViewModel.StackControls.ContainsKey(_termButton))
                {
                    ViewModel.StackControls.Add(_termButton, generalUC);
                }

                termDetails = general;
                // Panel choice order: metadata instances if its button exists; otherwise the
                // general panel when neither properties nor models were requested; then
                // properties; then models. Example: both flags true opens properties and then
                // models, leaving models on display.
                if (_metadataInstancesButton != null)
                {
                    MetadataInstancesClicked(_metadataInstancesButton);
                }
                else
                {
                    if (!_showMetaproperties && !_showModels)
                    {
                        TermClicked(_termButton);
                    }
                    if (_showMetaproperties)
                    {
                        PropertiesClicked(_propertiesButton);
                    }
                    if (_showModels)
                    {
                        ModelsClicked(_modelsButton);
                    }
                }          
            }
            else if (termDetails != null && selectedKE != null)
            {
                // Reached when a panel implementing IThesaurusTermControl is current. A null term
                // leaves that panel unchanged.
                termDetails.ChangeTerm(selectedKE);
            }
            if (changeToSynonymsTab == true)
            {
                // Despite the parameter name, this calls TermClicked and shows the general panel.
                TermClicked(_termButton);
            }

            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        public void UpdateUI()
        {
            if (selectedKE != null)
            {
                if (!termDetailsRibbonSV.IsEnabled)
                {
                    // Re-enabling happens only on the transition out of the disabled "no term"
                    // state.
                    termDetailsRibbonSV.IsEnabled = true;
                    termGroupBox.IsEnabled = true;
                    MyContentControl.IsEnabled = true;
                }
                
                // Uses the field, not IsReadOnlyRibbon, so the value that ChangeTerm just read
                // through the getter is what applies.
                TermRichTextBox.IsEnabled = !this._isReadOnly;
                TermTagRichTextBox.IsEnabled = !this._isReadOnly;

                String text = new TextRange(TermRichTextBox.Document.ContentStart, TermRichTextBox.Document.ContentEnd).Text;
                text = text.Trim();
                Term term = null;
                if (selectedKE?.Term != null)
                {
                    if (selectedKE.Term.IsVariabilityTerm)
                    {
                        // As in Accept, a variability term shows the name of its original term.
                        term = selectedKE.Term.GetOriginalTermOrMyselfIfNotFound;
                    }
                    else
                    {
                        term = selectedKE.Term;
                    }
                }
                if (term != null)
                {
                    _oldTermName = term.NormalizedName;
                    // The box is rewritten only when its text differs ignoring case, so a user's
                    // capitalisation survives a refresh of the same term.
                    if (string.Compare(text, term.NormalizedName, true) != 0)
                    {
                        // The handler is detached while the document is rebuilt, so the rewrite
                        // itself raises no text-change handling.
                        TermRichTextBox.TextChanged -= new TextChangedEventHandler(termTextBox_TextChanged);
                        TermRichTextBox.Document.Blocks.Clear();
                        Paragraph p = new Paragraph();
                        p.Padding = new Thickness(0, 2, 0, 0);
                        p.Inlines.Add(term.NormalizedNameFormat);
                        TermRichTextBox.Document.Blocks.Add(p);

                        TermRichTextBox.TextChanged += new TextChangedEventHandler(termTextBox_TextChanged);
                    }
                    // The kind box is rebuilt on every call, and its tooltip repeats the kind
                    // description.
                    TermTagRichTextBox.Document.Blocks.Clear();
                    Paragraph p2 = new Paragraph();
                    p2.Padding = new Thickness(0, 2, 0, 0);
                    p2.Inlines.Add(term.Kind?.DescriptionFormat);
                    TermTagRichTextBox.Document.Blocks.Add(p2);
                    ToolTip tt = new ToolTip();
                    tt.Content = term.Kind?.DescriptionFormat;

                    TermTagRichTextBox.ToolTip = tt;
                }
            }
            else
            {
                ClearContents();
                // Dropping CurrentControl empties the content area, and the three containers are
                // then disabled.
                ViewModel.CurrentControl = null;
                termDetailsRibbonSV.IsEnabled = false;
                termGroupBox.IsEnabled = false;
                MyContentControl.IsEnabled = false;
            }
            // Passes true only while a term is selected, which enables or disables the panel
            // currently shown.
            EnableDisableControls(SelectedKE != null);
        }

        private void EnableDisableControls(bool enable)
        {
            // Stays null on every path, so no control is excluded from enabling or disabling.
            FrameworkElement[] exceptions = null;

            if (enable)
            {
                // Only the panel currently in MyContentControl is switched. Other stored panels
                // keep their state until they are shown again.
                if (MyContentControl.Content is GeneralDetailUserControl)
                {
                    ((GeneralDetailUserControl)MyContentControl.Content).EnableAllComponents(exceptions);
                }
                if (MyContentControl.Content is SynonymsContainer)
                {
                    ((SynonymsContainer)MyContentControl.Content).EnableAllComponents(exceptions);
                }
                if (MyContentControl.Content is RelationshipsContainer)
                {
                    ((RelationshipsContainer)MyContentControl.Content).EnableAllComponents(exceptions);
                }
                if (MyContentControl.Content is MetapropertiesUC)
                {
                    ((MetapropertiesUC)MyContentControl.Content).EnableAllComponents(exceptions);
                }

                if (MyContentControl.Content is TermModelContainer)
                {
                    ((TermModelContainer)MyContentControl.Content).EnableAllComponents(exceptions);
                }

                if (MyContentControl.Content is ImageUserControl)
                {
                    ((ImageUserControl)MyContentControl.Content).EnableAllComponents(exceptions);
                }

                // For the advanced panel only the statistics and management parts are enabled,
                // each only when it returns a read-only exceptions array. The disabling branch
                // below disables the whole advanced panel.
                if (MyContentControl.Content is AdvancedDetailUserControl)
                {
                    AdvancedDetailUserControl advanced = (AdvancedDetailUserControl)MyContentControl.Content;
                    if (advanced != null)
                    {
                        FrameworkElement[] readonlyExceptions = advanced.termStatisticControl1.GetReadonlyExceptions();
                        if (readonlyExceptions != null)
                        {
                            advanced.termStatisticControl1.EnableAllComponents(exceptions);
                        }
                        readonlyExceptions = advanced.termManagementControl1.GetReadonlyExceptions();
                        if (readonlyExceptions != null)
                        {
                            advanced.termManagementControl1.EnableAllComponents(exceptions);
                        }
                    }
                }
               
            }
            else
            {
                if (MyContentControl.Content is GeneralDetailUserControl)
                {
                    ((GeneralDetailUserControl)MyContentControl.Content).DisableAllComponents(exceptions);
                }
                if (MyContentControl.Content is SynonymsContainer)
                {
                    ((SynonymsContainer)MyContentControl.Content).DisableAllComponents(exceptions);
                }
                if (MyContentControl.Content is RelationshipsContainer)
                {
                    ((RelationshipsContainer)MyContentControl.Content).DisableAllComponents(exceptions);
                }
                if (MyContentControl.Content is MetapropertiesUC)
                {
                    ((MetapropertiesUC)MyContentControl.Content).DisableAllComponents(exceptions);
                }

                if (MyContentControl.Content is TermModelContainer)
                {
                    ((TermModelContainer)MyContentControl.Content).DisableAllComponents(exceptions);
                }

                if (MyContentControl.Content is ImageUserControl)
                {
                    ((ImageUserControl)MyContentControl.Content).DisableAllComponents(exceptions);
                }

                if (MyContentControl.Content is AdvancedDetailUserControl)
                {
                    ((AdvancedDetailUserControl)MyContentControl.Content).DisableAllComponents(exceptions);
                }
            }

        }

        /// <summary>
        /// UpdateUI attaches and detaches this handler around its rewrite of the name box.
        /// </summary>
        private void termTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only when Program.Zaldatix and Program.Ralsaren are both false does clicking the name
        /// open the rename dialog instead of editing in place. A confirmed non-blank name replaces
        /// the text and is saved immediately through Accept. A confirmed blank name is still passed
        /// to Accept with the old text.
        /// </summary>
        private void TermRichTextBox_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (!Program.Zaldatix && !Program.Ralsaren)
            {
                RenameTermWindow dialog = new RenameTermWindow();
                if (dialog != null)
                {
                    // The owner keeps the modal dialog tied to the window hosting this control.
                    dialog.Owner = Window.GetWindow(this);

                    dialog.Init(Program.AssemblyTitle, Cake.DomainReuser.Properties.Resources.knowledgeMANAGERIcon, dataStore.Engine, selectedKE, 200, 200);

                    dialog.ShowDialog();
                    if (dialog.DialogResult == true)
                    {
                        string newText = dialog.TermText;
                        Paragraph p2 = new Paragraph();
                        p2.Padding = new Thickness(0, 2, 0, 0);
                        p2.Inlines.Add(newText);

                        if (!string.IsNullOrWhiteSpace(newText))
                        {
                            TermRichTextBox.Document.Blocks.Clear();
                            TermRichTextBox.Document.Blocks.Add(p2);
                        }
                        Accept(true);
                    }
                }
            }
        }

        public void ClearContents()
        {
            // Only panels that already exist are cleared, then the name box. The kind box is left
            // as it is.
            if (general != null) general.ClearContents();
            if (relationships != null) relationships.RelationshipsControl.ClearContents();
            if (synonyms != null) synonyms.SynonymControl.ClearContents();
            if (suggestions != null) suggestions.ClearContents();
            if (termEditionUserControl != null) termEditionUserControl.ClearContents();
            if (modelTerm != null) modelTerm.ClearContents();
            if (imageTerm != null) imageTerm.ClearContents();
            TermRichTextBox.Document.Blocks.Clear();
        }
        #endregion Rellenar información

        #region Buttons

        public void TermClicked(ButtonImage button, bool justLoad = false)
        {
            // Pattern shared by the *Clicked methods: reuse the stored panel or create, wire and
            // initialize one. With justLoad false, show it through ViewModel.ChangeUserControl and
            // ChangeOption. With justLoad true, only store it under its button if it is not
            // already stored.
            bool success = false;
            GeneralDetailUserControl userControl = ViewModel.GetWpfUserControlFromStack<GeneralDetailUserControl>(button);
            if (userControl == null)
            {
                userControl = new GeneralDetailUserControl();

                userControl.NavigateBreadCrumb += new GeneralDetailUserControl.NavigateBreadCrumbInTree(HearAndPropagate_NavigateBreadCrumb);
                userControl.UpdateRSHP += new GeneralDetailUserControl.UpdateRSHPInTree(relationships_UpdateRSHP);
                userControl.UpdateFormAfterEdit += new GeneralDetailUserControl.UpdateFormAfterEditEventHandler(general_UpdateFormAfterEdit);
                userControl.termDocumentationControl1.TermDocGroupBox.Margin = new Thickness(0);
                // Initialized with whatever selectedKE holds now, which may be null during Init.
                userControl.Init(dataStore, selectedKE, IsReadOnlyRibbon);
                success = true;
            }
            else
            {
                success = true;
                // An existing panel only receives the current term. Event wiring happened once, at
                // creation.
                userControl.ChangeTerm(selectedKE);
            }
            if (!justLoad && success)
            {
                // We change user control in ButtonsPanel
                ViewModel.ChangeUserControl<GeneralDetailUserControl>(button, userControl);

                // Every panel here stretches vertically except the advanced one, which aligns to
                // the top.
                MyContentControl.VerticalAlignment = VerticalAlignment.Stretch; ;
                ChangeOption(button, userControl);
            }
            else if (button != null && !ViewModel.StackControls.ContainsKey(button) && success)
            {
                ViewModel.StackControls.Add(button, userControl);
            }

            // The kind column is shown for every panel except the advanced one.
            SetVisibleTermTagLabelAndTextBox(true);
        }

        public void SynonymsClicked(ButtonImage button, bool justLoad = false)
        {
            bool success = false;
            SynonymsContainer userControl = ViewModel.GetWpfUserControlFromStack<SynonymsContainer>(button);
            if (userControl == null)
            {
                userControl = new SynonymsContainer();

                // Merge previews from the synonyms grid go through the same relay as those from
                // the relationships tab.
                userControl.SynonymControl.MergeTerm_WithPreview += new SynonymsDataGrid.MergeTermEventHandler(relationships_MergeTerms_WithPreview);
                userControl.SynonymControl.UpdateSynonym += new SynonymsDataGrid.UpdateSynonymForOperationReplaceInTree(synonyms_UpdateSynonym);
                userControl.SynonymControl.Init(dataStore, selectedKE, IsReadOnlyRibbon);
                success = true;
            }
            else
            {
                success = true;
                userControl.ChangeTerm(selectedKE);
            }
            if (!justLoad && success)
            {
                // We change user control in ButtonsPanel
                ViewModel.ChangeUserControl<SynonymsContainer>(button, userControl);

                MyContentControl.VerticalAlignment = VerticalAlignment.Stretch; ;
                ChangeOption(button, userControl);
            }
            else if (button != null && !ViewModel.StackControls.ContainsKey(button) && success)
            {
                ViewModel.StackControls.Add(button, userControl);
            }

            SetVisibleTermTagLabelAndTextBox(true);
        }

        public void PropertiesClicked(ButtonImage button, bool justLoad = false)
        {
            bool success = false;
            MetapropertiesUC userControl = ViewModel.GetWpfUserControlFromStack<MetapropertiesUC>(button);
            if (userControl == null)
            {
                userControl = new MetapropertiesUC();

                // Passes this event's current delegate, a snapshot of its handlers at this moment.
                // Subscribers added to this control later are not called by this panel.
                if (AddOrDeleteSubArtifactInTerm != null)
                {
                    userControl.AddOrDeleteSubArtifactInTerm += new MetapropertiesUC.AddOrDeleteSubArtifactInTermEventHandler(AddOrDeleteSubArtifactInTerm);
                }
                // The third argument is true only when neither properties nor models were
                // requested through the four-argument Init.
                userControl.Init(dataStore, selectedKE, !_showMetaproperties && !_showModels, rtb: true, grid: true, readOnly: IsReadOnlyRibbon);
                success = true;
                // Hosts are told to resize only when the panel is first built.
                if (ModifySizeDetailsTerm != null)
                {
                    ModifySizeDetailsTerm?.Invoke();
                }
            }
            else
            {
                success = true;
                userControl.ChangeTerm(selectedKE);
            }
            if (!justLoad && success)
            {
                // We change user control in ButtonsPanel
                ViewModel.ChangeUserControl<RelationshipsContainer>(button, userControl);

                MyContentControl.VerticalAlignment = VerticalAlignment.Stretch; ;
                ChangeOption(button, userControl);;
            }
            else if (button != null && !ViewModel.StackControls.ContainsKey(button) && success)
            {
                ViewModel.StackControls.Add(button, userControl);
            }

            SetVisibleTermTagLabelAndTextBox(true);
        }

        public void ModelsClicked(ButtonImage button, bool justLoad = false)
        {
            bool success = false;
            TermModelContainer userControl = ViewModel.GetWpfUserControlFromStack<TermModelContainer>(button);
            if (userControl == null)
            {
                userControl = new TermModelContainer();

                // _isXQA comes from the last BuildButtonsRibbon call, so it must run before this
                // panel is created.
                userControl.Init(dataStore, selectedKE, _isXQA, this.IsReadOnlyRibbon);
                // The add, edit and delete buttons are relayed only if a term existed at creation.
                // A panel created with no term never relays them.
                if (selectedKE != null)
                {
                    userControl.ButtonAdd.Click += AddModel_Click;
                    userControl.ButtonEdit.Click += EditModel_Click;
                    userControl.ButtonDelete.Click += DeleteModel_Click;
                }
                success = true;
            }
            else
            {
                success = true;
                userControl.ChangeTerm(selectedKE);
            }
            if (!justLoad && success)
            {
                // We change user control in ButtonsPanel
                ViewModel.ChangeUserControl<TermModelContainer>(button, userControl);

                MyContentControl.VerticalAlignment = VerticalAlignment.Stretch; ;
                ChangeOption(button, userControl);
            }
            else if (button != null && !ViewModel.StackControls.ContainsKey(button) && success)
            {
                ViewModel.StackControls.Add(button, userControl);
            }

            SetVisibleTermTagLabelAndTextBox(true);
        }

        public void ImagesClicked(ButtonImage button, bool justLoad = false)
        {
            bool success = false;
            ImageUserControl userControl = ViewModel.GetWpfUserControlFromStack<ImageUserControl>(button);
            if (userControl == null)
            {
                userControl = new ImageUserControl();
                // Images receive _isXQA like the models panel. Their delete button is relayed only
                // when a term exists at creation.
                userControl.Init(dataStore, selectedKE, false, _isXQA, IsReadOnlyRibbon);
                if (selectedKE != null)
                {
                    userControl.ButtonDelete.Click += DeleteImage_Click;
                }
                success = true;
                SetVisibleTermTagLabelAndTextBox(true);
                if (ModifySizeDetailsTerm != null)
                {
                    ModifySizeDetailsTerm();
                }
            }
            else
            {
                success = true;
                userControl.ChangeTerm(selectedKE);
            }
            if (!justLoad && success)
            {
                // We change user control in ButtonsPanel
                ViewModel.ChangeUserControl<ImageUserControl>(button, userControl);

                MyContentControl.VerticalAlignment = VerticalAlignment.Stretch; ;
                ChangeOption(button, userControl);
            }
            else if (button != null && !ViewModel.StackControls.ContainsKey(button) && success)
            {
                ViewModel.StackControls.Add(button, userControl);
            }

            SetVisibleTermTagLabelAndTextBox(true);
        }

        public void RelationshipsClicked(ButtonImage button, bool justLoad = false)
        {
            bool success = false;
            RelationshipsContainer userControl = ViewModel.GetWpfUserControlFromStack<RelationshipsContainer>(button);
            if (userControl == null)
            {
                userControl = new RelationshipsContainer();

                userControl.RelationshipsControl.UpdateRSHP += new RelationshipsTabControl.UpdateRSHPInTree(relationships_UpdateRSHP);
                userControl.RelationshipsControl.OpenForm += new RelationshipsTabControl.OpenFormTerm(relationships_OpenForm);
                userControl.RelationshipsControl.MergeTerm_WithPreview += new RelationshipsTabControl.MergeTermEventHandler(relationships_MergeTerms_WithPreview);
                userControl.RelationshipsControl.TermSelected += new RelationshipsTabControl.SelectTerm(relationships_TermSelected);
                // Snapshot of the current handlers, as with AddOrDeleteSubArtifactInTerm. Dispose
                // removes the same delegate value.
                if (OnRefreshPendingSuggestions != null)
                {
                    userControl.RelationshipsControl.OnRefreshPendingSuggestions += new RelationshipsTabControl.RefreshPendingSuggestionsEventHandler(OnRefreshPendingSuggestions);
                }
                // The panel is wired before Init, so events raised during initialization already
                // reach this control.
                userControl.RelationshipsControl.Init(dataStore, selectedKE, IsReadOnlyRibbon);
                success = true;
            }
            else
            {
                success = true;
                userControl.ChangeTerm(selectedKE);
            }
            if (!justLoad && success)
            {
                // We change user control in ButtonsPanel
                ViewModel.ChangeUserControl<RelationshipsContainer>(button, userControl);

                MyContentControl.VerticalAlignment = VerticalAlignment.Stretch; ;
                ChangeOption(button, userControl);
            }
            else if (button != null && !ViewModel.StackControls.ContainsKey(button) && success)
            {
                ViewModel.StackControls.Add(button, userControl);
            }

            SetVisibleTermTagLabelAndTextBox(true);
        }

        public void AdvancedClicked(ButtonImage button, bool justLoad = false)
        {
            bool success = false;
            AdvancedDetailUserControl userControl = ViewModel.GetWpfUserControlFromStack<AdvancedDetailUserControl>(button);
            if (userControl == null)
            {
                userControl = new AdvancedDetailUserControl();
                userControl.UpdateFormAfterEdit += new AdvancedDetailUserControl.UpdateFormAfterEditEventHandler(termEditionUserControl_UpdateFormAfterEdit);
                userControl.termSemanticControl1.TermSemanticGroupBoxProperty.Margin = new Thickness(0);
                userControl.termManagementControl1.TermManagementGroupBoxProperty.Margin = new Thickness(0);
                // Takes the Term directly, not the KE. A null selectedKE gives a null term through
                // the null-conditional access.
                userControl.Init(dataStore, selectedKE?.Term, false, 0, true, IsReadOnlyRibbon);
                success = true;
            }
            else
            {
                success = true;
                userControl.ChangeTerm(selectedKE);
            }
            if (!justLoad && success)
            {
                // We change user control in ButtonsPanel
                ViewModel.ChangeUserControl<AdvancedDetailUserControl>(button, userControl);
                // Top alignment keeps the advanced form from stretching to fill the content area.
                MyContentControl.VerticalAlignment = VerticalAlignment.Top;
                ChangeOption(button, userControl);;
            }
            else if (button != null && !ViewModel.StackControls.ContainsKey(button) && success)
            {
                ViewModel.StackControls.Add(button, userControl);
            }

            // The advanced panel edits the kind itself, so the kind column is collapsed while it
            // is shown.
            SetVisibleTermTagLabelAndTextBox(false);
        }

        private void TranslationsClicked(ButtonImage button, bool justLoad = false)
        {
            bool success = false;
            TranslationTermsUserControl userControl = ViewModel.GetWpfUserControlFromStack<TranslationTermsUserControl>(button);
            if (userControl == null)
            {
                userControl = new TranslationTermsUserControl();
                success = true;
            }
            else
            {
                success = true;
            }
            // Unlike the other panels, an existing translations panel is re-initialized with Init
            // instead of ChangeTerm, each time this method runs.
            userControl.Init(dataStore, selectedKE);
            if (!justLoad && success)
            {
                // We change user control in ButtonsPanel
                ViewModel.ChangeUserControl<TranslationTermsUserControl>(button, userControl);

                MyContentControl.VerticalAlignment = VerticalAlignment.Stretch; ;
                ChangeOption(button, userControl);
            }
            else if (button != null && !ViewModel.StackControls.ContainsKey(button) && success)
            {
                ViewModel.StackControls.Add(button, userControl);
            }
        }

        private void MetadataInstancesClicked(ButtonImage button, bool justLoad = false)
        {
            bool success = false;
            MetadataValuesAndInstancesUserControl userControl = ViewModel.GetWpfUserControlFromStack<MetadataValuesAndInstancesUserControl>(button);
            if (userControl == null)
            {
                userControl = new MetadataValuesAndInstancesUserControl();
                success = true;
            }
            else
            {
                success = true;
            }
            // As with translations, Init runs on both new and reused panels.
            userControl.Init(dataStore, selectedKE);
            if (!justLoad && success)
            {
                // We change user control in ButtonsPanel
                ViewModel.ChangeUserControl<MetadataValuesAndInstancesUserControl>(button, userControl);

                MyContentControl.VerticalAlignment = VerticalAlignment.Stretch; ;
                ChangeOption(button, userControl);
            }
            else if (button != null && !ViewModel.StackControls.ContainsKey(button) && success)
            {
                ViewModel.StackControls.Add(button, userControl);
            }

            SetVisibleTermTagLabelAndTextBox(true);
        }
        #endregion Buttons

        #region General        

        private void TermRichTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Losing focus and pressing Return both run the same rename check. Only a name that
            // differs from the displayed one leads to a prompt.
            ModifyTermName();
        }

        private void TermRichTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handled is not set, so the rich text box still processes the Return key after the
            // check runs.
            if (e != null && e.Key == Key.Return)
            {
                ModifyTermName();
            }
        }

        private void ModifyTermName()
        {
            String text = new TextRange(TermRichTextBox.Document.ContentStart, TermRichTextBox.Document.ContentEnd).Text;
            text = text.Trim();

            // Compares with the formatted name shown by UpdateUI, ignoring case. Example: "Car"
            // shown and "car" typed gives no prompt and no save.
            if (selectedKE != null && string.Compare(selectedKE.Term.NormalizedNameFormat, text, true) != 0)
            {
                string error = string.Empty;

                // Unlike the silent ValidateTermName, this version returns a message, which is
                // shown below when the name is blank or already used.
                if (ValidateTermName(out error))
                {
                    bool accept = true;

                    if (selectedKE.Term.IsVariabilityTerm)
                    {
                        string question = string.Empty;
                        var subterms = selectedKE.Term.GetOriginalTermOrMyselfIfNotFound.GetSubTermsAsVariabilityTerms;

                        // The question gives a count only when the original term has more than one
                        // variability subterm. Example: 3 subterms puts 3, the old name and the
                        // new name into the format.
                        if (subterms != null && subterms.Count > 1)
                        {
                            question = string.Format(Cake.DomainReuser.Properties.Resources.CHANGE_TERM_NAME_VARIABILITY_QUESTION_FORMAT,
                       subterms.Count, SelectedKE.Term.NormalizedNameFormat, text);
                        }
                        else
                        {
                            question = string.Format(Cake.DomainReuser.Properties.Resources.CHANGE_TERM_NAME_QUESTION_FORMAT,
                       selectedKE.Term.NormalizedNameFormat, text);
                        }

                        accept = MessageBox.Show(question, Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
                    }
                    else
                    {
                        string question = string.Format(Cake.DomainReuser.Properties.Resources.CHANGE_TERM_NAME_QUESTION_FORMAT,
                        selectedKE.Term.NormalizedNameFormat, text);
                        accept = MessageBox.Show(question, Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes;
                    }

                    if (accept)
                    {
                        // Confirmation saves at once with Accept(true). Accept then re-checks the
                        // logical tree and runs the silent duplicate check.
                        Accept(true);
                    }
                    else
                    {
                        // Declining restores the name UpdateUI last recorded, so an unsaved rename
                        // never stays visible.
                        Paragraph p2 = new Paragraph();
                        p2.Padding = new Thickness(0, 2, 0, 0);
                        p2.Inlines.Add(_oldTermName);

                        if (!string.IsNullOrWhiteSpace(text))
                        {
                            TermRichTextBox.Document.Blocks.Clear();
                            TermRichTextBox.Document.Blocks.Add(p2);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(error, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private bool ValidateTermName(out string errorMessage)
        {
            bool valid = false;
            // Lowercased and stripped of line breaks but not trimmed. Surrounding spaces therefore
            // take part in the comparison and the engine lookup.
            string txt = new TextRange(TermRichTextBox.Document.ContentStart, TermRichTextBox.Document.ContentEnd).Text.ToLower().Replace(Environment.NewLine, String.Empty);
            errorMessage = string.Empty;
            if (txt.Length == 0 || String.IsNullOrWhiteSpace(txt))
            {
                if (selectedKE != null && selectedKE.Term != null)
                {
                    errorMessage = Cake.DomainReuser.Properties.Resources.EDITING_TERM_CANNOT_BE_LEFT_BLANK;
                }
                else
                {
                    errorMessage = Cake.DomainReuser.Properties.Resources.EDITING_TERM_CANNOT_BE_LEFT_BLANK;
                }
                valid = false;
            }
            else
            {
                if (selectedKE != null && selectedKE.Term != null && !String.IsNullOrWhiteSpace(txt))
                {
                    if (string.Compare(txt, selectedKE.Term.NormalizedName, true) != 0)
                    {
                            // An existing term of the same kind under the new name makes it
                            // invalid. The message then quotes the found term and the kind.
                            Term newTerm = dataStore.Engine.Term(txt, selectedKE.Term.Kind, false, null);
                            if (newTerm != null)
                            {
                                errorMessage = string.Format(Cake.DomainReuser.Properties.Resources.ALREADY_EXIST_TERM_IN_ENGINE, newTerm.NormalizedNameFormat, selectedKE.Term.Kind);
                                valid = false;

                            }
                            else
                            {
                                valid = true;
                            }
                    }
                    else valid = true;
                }
                else
                {
                    valid = true;
                }
            }
            return valid;
        }

        private bool IsValid(DependencyObject obj)
        {
            // The dependency object is valid if it has no errors, 
            // and all of its children (that are dependency objects) are error-free.
            return !Validation.GetHasError(obj) &&
                LogicalTreeHelper.GetChildren(obj)
                .OfType<DependencyObject>()
                .All(IsValid);
        }

        /// <summary>
        /// change the mouse wheel because we have a horizonal scroll
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Sender must be a ScrollViewer. Wheel up (positive delta) moves one line left and
            // wheel down one line right. Handled stops the vertical scroll.
            ScrollViewer scv = (ScrollViewer)sender;
            if (e.Delta > 0)
                scv.LineLeft();
            else
                scv.LineRight();
            e.Handled = true;
        }
        #endregion General

        #region Button Ribbon
        private void BuildButtonsRibbon(bool termButtonVisible, bool synonymsButtonVisible, bool rshpButtonVisible,
           bool propertiesButtonVisible, bool modelsButtonVisible, bool imagesButtonVisible, bool advancedButtonVisible, bool showTranslations)
        {
            // Every ribbon button gets this width.
            double labelWidth = 35;
           
            // True if any of the seven panel flags is false; the translations flag does not count.
            // Example: Init(dataStore) with Program.Ralsaren set hides properties, so _isXQA
            // becomes true.
            this._isXQA = !termButtonVisible || !synonymsButtonVisible || !rshpButtonVisible || 
                          !propertiesButtonVisible || !modelsButtonVisible || !imagesButtonVisible || !advancedButtonVisible;

            // A fresh dictionary is used, so panels stored earlier are no longer reachable through
            // the private lookup properties or through Dispose.
            ViewModel.StackControls = new Dictionary<ButtonImage, UserControl>();

            ImageSource imageSource;
            bool isAcc_MetadataInstances = dataStore != null && dataStore.Engine != null && dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms != null && dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms.IsAcc_MetadataInstances;
            isAcc_MetadataInstances = false;
            if (Program.Ralsaren && isAcc_MetadataInstances)
            {
                ViewModel.MetadataInstancesCommand = new DelegateCommand<ButtonImage>((x) =>
                {
                    MetadataInstancesClicked(x);;
                });
                imageSource = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(Cake.DomainReuser.Properties.Resources.SCM_Metadata_Checklist);
                ButtonImage _metadataInstancesButton = new ButtonImage
                {
                    ButtonWidth = labelWidth,
                    LabelText = ThesaurusUCResources.MetadataInstancesString,
                    ButtonImageSource = imageSource,
                    ButtonCommand = ViewModel.MetadataInstancesCommand,
                };
                _metadataInstancesButton.ButtonParameter = _metadataInstancesButton;
                ViewModel.CommandButtons.Add(_metadataInstancesButton);
                this._metadataInstancesButton = _metadataInstancesButton;
            }

            if (termButtonVisible)
            {
                // Each button's DelegateCommand calls its *Clicked method with the button passed
                // as the parameter. CommandButtons receives the buttons in the order they are
                // built here.
                ViewModel.TermCommand = new DelegateCommand<ButtonImage>((x) =>
                {
                    TermClicked(x); ;
                });
                imageSource = Cake.Utilities.My.Resources.Resources.letter_t_64.ConvertIconToImageSource();
                ButtonImage _termButton = new ButtonImage
                {
                    ButtonWidth = labelWidth,
                    LabelText = ThesaurusUCResources.TermString2,
                    ButtonImageSource = imageSource,
                    ButtonCommand = ViewModel.TermCommand,
                };
                // The button passes itself as its command parameter. The *Clicked method receives
                // it as x and uses it as the StackControls key.
                _termButton.ButtonParameter = _termButton;
                ViewModel.CommandButtons.Add(_termButton);
                // The local shadows the field of the same name, so the field is assigned
                // explicitly.
                this._termButton = _termButton;
            }

            // The translations button needs showTranslations, MultiLanguageConfigurationsIsVisible
            // Visible, and Program.Zaldatix to be false.
            if (showTranslations && VisibilityClass.MultiLanguageConfigurationsIsVisible == Visibility.Visible && !Program.Zaldatix)
            {
                ViewModel.TranslationsCommand = new DelegateCommand<ButtonImage>((x) =>
                {
                    TranslationsClicked(x); ;
                });
                imageSource = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(Cake.DomainReuser.Properties.Resources.Translation1);
                ButtonImage _translationsButton = new ButtonImage
                {
                    ButtonWidth = labelWidth,
                    LabelText = ThesaurusUCResources.TranslationsString,
                    ButtonImageSource = imageSource,
                    ButtonCommand = ViewModel.TranslationsCommand,
                };
                // Self-referencing parameter, as with the term button.
                _translationsButton.ButtonParameter = _translationsButton;
                ViewModel.CommandButtons.Add(_translationsButton);
                this._translationsButton = _translationsButton;
            }

            if (synonymsButtonVisible)
            {
                ViewModel.SynonymsCommand = new DelegateCommand<ButtonImage>((x) =>
                {
                    SynonymsClicked(x); ;
                });
                imageSource = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(Cake.Utilities.My.Resources.Resources.Synonyms);
                ButtonImage _synonymsButton = new ButtonImage
                {
                    ButtonWidth = labelWidth,
                    LabelText = ThesaurusUCResources.SynonymsString,
                    ButtonImageSource = imageSource,
                    ButtonCommand = ViewModel.SynonymsCommand,
                };
                // Each later button repeats the pattern: create the command, build the button, set
                // it as its own parameter, add it to CommandButtons, store it in its field.
                _synonymsButton.ButtonParameter = _synonymsButton;
                ViewModel.CommandButtons.Add(_synonymsButton);
                this._synonymsButton = _synonymsButton;
            }

            if (rshpButtonVisible)
            {
                ViewModel.RelationshipsCommand = new DelegateCommand<ButtonImage>((x) =>
                {
                    RelationshipsClicked(x); ;
                });
                imageSource = Cake.Utilities.My.Resources.Resources.Relationship.ConvertIconToImageSource();
                ButtonImage _relationshipsButton = new ButtonImage
                {
                    ButtonWidth = labelWidth,
                    LabelText = ThesaurusUCResources.RelationshipsString,
                    ButtonImageSource = imageSource,
                    ButtonCommand = ViewModel.RelationshipsCommand,
                };
                _relationshipsButton.ButtonParameter = _relationshipsButton;
                ViewModel.CommandButtons.Add(_relationshipsButton);
                this._relationshipsButton = _relationshipsButton;
            }

            if (propertiesButtonVisible)
            {
                ViewModel.PropertiesCommand = new DelegateCommand<ButtonImage>((x) =>
                {
                    PropertiesClicked(x); ;
                });
                imageSource = Cake.Utilities.My.Resources.Resources.Metaproperties.ConvertIconToImageSource();

                // The label can change with Program.Zaldatix, but the command and panel stay the
                // same.
                string textPropertiesAndAttributes = ThesaurusUCResources.PropertiesString;
                // When Program.Zaldatix is set, the same button is labelled as attributes.
                if (Program.Zaldatix)
                {
                    textPropertiesAndAttributes = ThesaurusUCResources.AttributesString;
                }

                ButtonImage _propertiesButton = new ButtonImage
                {
                    ButtonWidth = labelWidth,
                    LabelText = textPropertiesAndAttributes,
                    ButtonImageSource = imageSource,
                    ButtonCommand = ViewModel.PropertiesCommand,
                };
                _propertiesButton.ButtonParameter = _propertiesButton;

                ViewModel.CommandButtons.Add(_propertiesButton);
                this._propertiesButton = _propertiesButton;
            }

            if (modelsButtonVisible)
            {
                ViewModel.ModelsCommand = new DelegateCommand<ButtonImage>((x) =>
                {
                    ModelsClicked(x); ;
                });
                imageSource = Cake.Utilities.My.Resources.Resources.SubArtifactModel.ConvertIconToImageSource();
                ButtonImage _modelsButton = new ButtonImage
                {
                    ButtonWidth = labelWidth,
                    LabelText = ThesaurusUCResources.ModelsString,
                    ButtonImageSource = imageSource,
                    ButtonCommand = ViewModel.ModelsCommand,
                };
                _modelsButton.ButtonParameter = _modelsButton;
                ViewModel.CommandButtons.Add(_modelsButton);
                this._modelsButton = _modelsButton;
            }

            if (imagesButtonVisible)
            {
                ViewModel.ImagesCommand = new DelegateCommand<ButtonImage>((x) =>
                {
                    ImagesClicked(x); ;
                });
                imageSource = Cake.Utilities.My.Resources.Resources.picture_3_48.ConvertIconToImageSource();
                ButtonImage _imagesButton = new ButtonImage
                {
                    ButtonWidth = labelWidth,
                    LabelText = ThesaurusUCResources.ImagesString,
                    ButtonImageSource = imageSource,
                    ButtonCommand = ViewModel.ImagesCommand,
                };
                _imagesButton.ButtonParameter = _imagesButton;
                ViewModel.CommandButtons.Add(_imagesButton);
                this._imagesButton = _imagesButton;
            }

            if (advancedButtonVisible)
            {
                ViewModel.AdvancedCommand = new DelegateCommand<ButtonImage>((x) =>
                {
                    AdvancedClicked(x); ;
                });
                imageSource = Cake.Utilities.My.Resources.Resources.Term.ConvertIconToImageSource();
                ButtonImage _advancedButton = new ButtonImage
                {
                    ButtonWidth = labelWidth,
                    LabelText = ThesaurusUCResources.AdvancedString,
                    ButtonImageSource = imageSource,
                    ButtonCommand = ViewModel.AdvancedCommand,
                };
                _advancedButton.ButtonParameter = _advancedButton;
                ViewModel.CommandButtons.Add(_advancedButton);
                this._advancedButton = _advancedButton;
            }
        }
        #endregion Button Ribbon

        private void SetVisibleTermTagLabelAndTextBox(bool visible)
        {
            if (visible)
            {
                // A star width lets the kind column take the remaining space, and a NaN width lets
                // the grid size itself automatically.
                TermTagColumn.Width = new GridLength(1, GridUnitType.Star);
                TermTagGrid.Width = double.NaN;
            }
            else
            {
                // An Auto column holding a zero-width grid collapses the kind box without removing
                // it from the layout.
                TermTagColumn.Width = new GridLength(0, GridUnitType.Auto);
                TermTagGrid.Width = 0;
            }
        }

        #region Dispose
        public void Dispose()
        {
            if (ViewModel != null)
            {
                // The general panel is disposed here. It is also an entry in StackControls when
                // stored, so the loop below reaches it again.
                if (general != null)
                {
                    general?.Dispose();
                }

                if (ViewModel?.StackControls != null)
                {
                    // For each stored pair: dispose the button if disposable, detach its command
                    // and menu items, remove the handlers this control attached to the panel, then
                    // dispose the panel.
                    foreach (KeyValuePair<ButtonImage, UserControl> item in ViewModel?.StackControls)
                    {
                        (item.Key as IDisposable)?.Dispose();

                        if (item.Key != null)
                        {
                            // Clearing ButtonParameter breaks the link from each button to itself
                            // that BuildButtonsRibbon created.
                            item.Key.ButtonParameter = null;
                            item.Key.ButtonCommand = null;
                            if (item.Key.ButtonMenuItems != null)
                            {
                                foreach (MenuItem subItem in item.Key.ButtonMenuItems)
                                {
                                    if (subItem != null)
                                    {
                                        subItem.Header = null;
                                        subItem.ToolTip = null;
                                        subItem.Tag = null;
                                        subItem.Command = null;
                                    }
                                }
                                item.Key.ButtonMenuItems?.Clear();
                            }
                        }

                        // Handlers are removed with new delegate instances. C# delegate equality
                        // compares target and method, so these match the ones added at creation.
                        if (item.Value is RelationshipsContainer)
                        {
                            (item.Value as RelationshipsContainer).RelationshipsControl.UpdateRSHP -= new RelationshipsTabControl.UpdateRSHPInTree(relationships_UpdateRSHP);
                            (item.Value as RelationshipsContainer).RelationshipsControl.OpenForm -= new RelationshipsTabControl.OpenFormTerm(relationships_OpenForm);
                            (item.Value as RelationshipsContainer).RelationshipsControl.MergeTerm_WithPreview -= new RelationshipsTabControl.MergeTermEventHandler(relationships_MergeTerms_WithPreview);
                            (item.Value as RelationshipsContainer).RelationshipsControl.TermSelected -= new RelationshipsTabControl.SelectTerm(relationships_TermSelected);
                            // Removing a multicast delegate succeeds only if the panel still holds
                            // the same sequence of handlers this event had when the panel was
                            // created.
                            if (OnRefreshPendingSuggestions != null)
                            {
                                (item.Value as RelationshipsContainer).RelationshipsControl.OnRefreshPendingSuggestions -= new RelationshipsTabControl.RefreshPendingSuggestionsEventHandler(OnRefreshPendingSuggestions);
                            }
                        }
                        else if (item.Value is SynonymsContainer)
                        {
                            (item.Value as SynonymsContainer).SynonymControl.MergeTerm_WithPreview -= new SynonymsDataGrid.MergeTermEventHandler(relationships_MergeTerms_WithPreview);
                            (item.Value as SynonymsContainer).SynonymControl.UpdateSynonym -= new SynonymsDataGrid.UpdateSynonymForOperationReplaceInTree(synonyms_UpdateSynonym);
                        }
                        else if (item.Value is AdvancedDetailUserControl)
                        {
                            (item.Value as AdvancedDetailUserControl).UpdateFormAfterEdit -= new AdvancedDetailUserControl.UpdateFormAfterEditEventHandler(termEditionUserControl_UpdateFormAfterEdit);
                        }
                        else if (item.Value is GeneralDetailUserControl)
                        {
                            (item.Value as GeneralDetailUserControl).NavigateBreadCrumb -= new GeneralDetailUserControl.NavigateBreadCrumbInTree(HearAndPropagate_NavigateBreadCrumb);
                            (item.Value as GeneralDetailUserControl).UpdateRSHP -= new GeneralDetailUserControl.UpdateRSHPInTree(relationships_UpdateRSHP);
                            (item.Value as GeneralDetailUserControl).UpdateFormAfterEdit -= new GeneralDetailUserControl.UpdateFormAfterEditEventHandler(general_UpdateFormAfterEdit);
                        }
                        else if (item.Value is MetapropertiesUC)
                        {
                            if (AddOrDeleteSubArtifactInTerm != null)
                            {
                                (item.Value as MetapropertiesUC).AddOrDeleteSubArtifactInTerm -= new MetapropertiesUC.AddOrDeleteSubArtifactInTermEventHandler(AddOrDeleteSubArtifactInTerm);
                            }
                        }
                        else if (item.Value is TermModelContainer)
                        {
                            // Removing a handler that was never added has no effect, so panels
                            // created without a term are handled too.
                            if ((item.Value as TermModelContainer).ButtonAdd != null)
                            {
                                (item.Value as TermModelContainer).ButtonAdd.Click -= AddModel_Click;
                            }

                            if ((item.Value as TermModelContainer).ButtonDelete != null)
                            {
                                (item.Value as TermModelContainer).ButtonDelete.Click -= DeleteModel_Click;
                            }

                            if ((item.Value as TermModelContainer).ButtonEdit != null)
                            {
                                (item.Value as TermModelContainer).ButtonEdit.Click -= EditModel_Click;
                            }
                        }
                        else if (item.Value is ImageUserControl)
                        {
                            if ((item.Value as ImageUserControl).ButtonDelete != null)
                            {
                                (item.Value as ImageUserControl).ButtonDelete.Click -= DeleteImage_Click;
                            }
                        }
                        (item.Value as IDisposable)?.Dispose();
                    }
                    // The dictionary is emptied and dropped, so the private panel properties find
                    // nothing afterwards.
                    ViewModel.StackControls?.Clear();
                    ViewModel.StackControls = null;
                }
                _relationshipsButton = null;
                _synonymsButton = null;
                _advancedButton = null;
            }
            // With ViewModel null, any later call that reaches it, including the private panel
            // properties, fails. The control cannot be used again after Dispose.
            ViewModel = null;
            termDetails = null;
            selectedKE = null;
            // suggestions is disposed here because it was never part of StackControls.
            suggestions?.Dispose();
            suggestions = null;
            dataStore = null;
            // All button fields are cleared, including translations and metadata instances, which
            // ClearButtons does not reset.
            _termButton = null;
            _relationshipsButton = null;
            _synonymsButton = null;
            _propertiesButton = null;
            _modelsButton = null;
            _imagesButton = null;
            _advancedButton = null;
            _translationsButton = null;
            _metadataInstancesButton = null;
        }
        #endregion Dispose
    }
}
