/*
 * Runs a WPF dialog that edits the slot-to-slot links of one Link between a source pattern and a
 * target pattern, and the additional-information artifacts attached to target slots. Init or
 * InitForModelGeneration must run first. They build the view model, fill both pattern slot trees,
 * copy the Link's existing entries into the view model's CurrentLinks, and wire the commands and
 * event handlers. Add and remove change only that copy, and Save writes it back into the Link when
 * the user accepts. Artifact edits are tracked in a dictionary that maps each slot to the artifact
 * it had before its first edit, so OK can delete replaced artifacts and a rejected close can
 * restore them. In model generation mode the source tree is hidden, and each link pairs a typed
 * input value with a target slot.
 */
namespace Cake.DomainReuser.InverseIndexer.PL.PatternSlotLiked
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using System.Text;

    using Cake.Engine;
    using Cake.Indexer.AdditionalInfoInverseIndexer;
    using Cake.Utilities;
    using Cake.DomainReuser.BLL;
    using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation;

    using Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties;
    using KnowledgeManager.PL.Patterns.Wizard.PatternSlotSelection;
    using Privara.Windows.MVVM.Commands;

    using CAKEArtifact = Engine.Artifact;
    using MetapropertiesWindow = Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties.MetapropertiesWindow;

    /// <summary>
    /// Interaction logic for PatternSlotLinkedWindow.xaml
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    public partial class PatternSlotLinkedWindow : Window
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternSlotLinkedWindow"/> class.
        /// </summary>
        public PatternSlotLinkedWindow()
        {
            // This only builds the XAML controls. The view model, commands and event handlers stay
            // unset until Init or InitForModelGeneration runs, so one of them must be called
            // before the window is shown.
            this.InitializeComponent();
        }

        #endregion

        #region methods

        /// <summary>
        /// add a new related question with reuse model
        /// </summary>
        /// <param name="dataStore">CAKE knowledge base engine</param>
        /// <param name="Link">object to set up link as transformation layer between source & target pattern</param>
        /// <param name="AssemblyTitle">tool title</param>
        /// <param name="app">knowledgeManager application type</param>
        /// <returns>process status</returns>
        public bool Init(DataStore dataStore, ref Link Link, string AssemblyTitle, Core.Enums.RQSApp app = Core.Enums.RQSApp.NONE)
        {
            // This stays false when dataStore is null, and then nothing else is set up and the
            // window has no DataContext. Any non-null dataStore makes the method return true,
            // whether or not a Link is given.
            var returnStatus = false;

            this._AssemblyTitle = AssemblyTitle;
            // The typed-input area belongs to model generation mode, so the plain linking dialog
            // hides it.
            this.InputModelGeneration_GroupBox.Visibility = Visibility.Collapsed;

            if ((dataStore == null) == false)
            {
                this.ViewModel = new PatternSlotLinkedViewModel();
                this.ViewModel.App = app;

                // The dictionary starts empty. An entry is added the first time a slot's
                // additional information is accepted, keyed by the slot and holding the artifact
                // it had before. OK deletes that artifact, and a No answer on close puts it back.
                this._DictionaryPatternSLOTArtifacts = new Dictionary<Pattern_SLOT, CAKEArtifact>();

                returnStatus = true;
                this._dataStore = dataStore;
                // _Log and logChangesDone are recreated on each Init. A non-empty logChangesDone
                // is one of the two things that make Window_Closing ask about unsaved changes.
                this._Log = new StringBuilder();
                this.logChangesDone = new List<string>();

                if (Link != null)
                {
                    this._Link = Link;
                    returnStatus = true;
                }

                // In this first pass each tree is loaded with the data store only.
                // UpdateVisualTree below refills a tree with its pattern's slots when that pattern
                // is known.
                this.PatternSlotTree1.Init(dataStore);
                this.PatternSlotTree2.Init(dataStore);

                // _Link must already be set here. A null Link on a first call leaves it null, so
                // both selected patterns stay unset.
                this.ViewModel.SelectedPattern1 = this._Link?.SourcePattern;
                this.ViewModel.SelectedPattern2 = this._Link?.TargetPattern;

                // The selector constant decides which tree UpdateVisualTree refills:
                // PatternSelector1 routes to the left tree and PatternSelector2 to the right. A
                // null pattern makes it log and return, so that tree stays as loaded above.
                this.UpdateVisualTree(this.ViewModel.SelectedPattern1, this.ViewModel.PatternSelector1);
                this.UpdateVisualTree(this.ViewModel.SelectedPattern2, this.ViewModel.PatternSelector2);

                // A null or empty LinksPatternSlot gives an empty grid. Otherwise the grid gets
                // its own collection holding the Link's current entries in the same order.
                if ((this._Link != null) && ((this._Link.LinksPatternSlot != null) && (this._Link.LinksPatternSlot.Count > 0)))
                {
                    this.ViewModel.CurrentLinks = new System.Collections.ObjectModel.ObservableCollection<SlotLinkedInformation>(this._Link.LinksPatternSlot.ToList());
                }
                else
                {
                    this.ViewModel.CurrentLinks = new System.Collections.ObjectModel.ObservableCollection<SlotLinkedInformation>();
                }

                // Add, Remove and AddAdditionalInfo get CanExecute predicates, so their buttons
                // are enabled only for a usable selection. The selection handlers below call
                // RaiseCanExecuteChanged so that enablement follows the trees and the grid.
                this.ViewModel.AddLinkCommand = new DelegateCommand<object>(param => this.CanExecute_AddButton_Click(param), param => this.AddButton_Click(param));
                this.ViewModel.RemoveLinkCommand = new DelegateCommand<object>(param => this.CanExecute_RemoveButton_Click(param), param => this.RemoveButton_Click(param));
                // Accept is built without a predicate and runs OKButton_Click, which itself
                // refuses to close when Save fails.
                this.ViewModel.AcceptCommand = new DelegateCommand<object>(param => this.OKButton_Click(param));
                this.ViewModel.AddAdditionalInfoToSlot = new DelegateCommand<object>(param => this.CanExecute_AddAditionalInfoToSlot_Click(param), param => this.AddAditionalInfoToSlot_Click(param));
                this.ViewModel.SearchCommand = new DelegateCommand<object>(param => this.SearchCommandImplementation(param));
                this.ViewModel.SelectAllClickCommand = new DelegateCommand<object>(param => this.SelectAllClickCommandImplementation(param));
                this.ViewModel.SelectNoneClickCommand = new DelegateCommand<object>(param => this.SelectNoneClickCommandImplementation(param));
                this.ViewModel.InverseSelectionClickCommand = new DelegateCommand<object>(param => this.InverseSelectionClickCommandImplementation(param));
                this.ViewModel.CopyToClipboardCommand = new DelegateCommand<object>(param => this.CopyToClipboardCommandImplementation(param));
                this.ViewModel.ExportToExcelCommand = new DelegateCommand<object>(param => this.ExportToExcelCommandImplementation(param));
                this.ViewModel.RefreshCommand = new DelegateCommand<object>(param => this.RefreshCommandImplementation(param));

                // Both trees share one handler, because a selection change on either side can
                // change what Add, Remove and AddAdditionalInfo may do.
                this.PatternSlotTree1.PatternSlotTree1Property.PatternSlotTreeViewProperty.SelectedItemChanged += this.PatternSlotTreeView_SelectedItemChanged;
                this.PatternSlotTree2.PatternSlotTree1Property.PatternSlotTreeViewProperty.SelectedItemChanged += this.PatternSlotTreeView_SelectedItemChanged;

                // The grid's SelectedItemChanged only re-evaluates the Remove button.
                this.Links_GridControl.SelectedItemChanged += this.Links_CurrentItemChanged;

                // Pressing Return in the window calls OKButton_Click directly instead of going
                // through the Accept command.
                this.KeyDown += this.PatternSlotLinkedWindow_KeyDown;

                // The DataContext is set last, after every command exists, so bindings see the
                // complete view model.
                this.DataContext = this.ViewModel;
            }

            return returnStatus;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternSlotLinkedWindow" /> class.
        /// </summary>
        /// <param name="dataStore">CAKE knowledge base engine</param>
        /// <param name="Link">The link.</param>
        /// <param name="AssemblyTitle">The assembly title.</param>
        /// <param name="app">knowledgeManager application type</param>
        /// <returns>Process status</returns>
        public bool InitForModelGeneration(DataStore dataStore, ref Link Link, string AssemblyTitle, Core.Enums.RQSApp app = Core.Enums.RQSApp.NONE)
        {
            // This mirrors Init step for step, except that it shows the input group box, sets
            // ModelGenerationMode and rearranges the layout at the end. A change to the shared
            // setup usually belongs in both methods.
            var returnStatus = false;

            this._AssemblyTitle = AssemblyTitle;
            this.InputModelGeneration_GroupBox.Visibility = Visibility.Visible;

            if ((dataStore == null) == false)
            {
                this.ViewModel = new PatternSlotLinkedViewModel();
                // This flag switches AddButton_Click to build links from the typed input value and
                // the right tree only.
                this.ViewModel.ModelGenerationMode = true;
                this.ViewModel.App = app;

                this._DictionaryPatternSLOTArtifacts = new Dictionary<Pattern_SLOT, CAKEArtifact>();

                returnStatus = true;
                this._dataStore = dataStore;
                this._Log = new StringBuilder();
                this.logChangesDone = new List<string>();

                if (Link != null)
                {
                    this._Link = Link;
                    returnStatus = true;
                }

                this.PatternSlotTree1.Init(dataStore);
                this.PatternSlotTree2.Init(dataStore);

                this.ViewModel.SelectedPattern1 = this._Link?.SourcePattern;
                this.ViewModel.SelectedPattern2 = this._Link?.TargetPattern;

                this.UpdateVisualTree(this.ViewModel.SelectedPattern1, this.ViewModel.PatternSelector1);
                this.UpdateVisualTree(this.ViewModel.SelectedPattern2, this.ViewModel.PatternSelector2);

                if ((this._Link != null) && ((this._Link.LinksPatternSlot != null) && (this._Link.LinksPatternSlot.Count > 0)))
                {
                    this.ViewModel.CurrentLinks = new System.Collections.ObjectModel.ObservableCollection<SlotLinkedInformation>(this._Link.LinksPatternSlot.ToList());
                }
                else
                {
                    this.ViewModel.CurrentLinks = new System.Collections.ObjectModel.ObservableCollection<SlotLinkedInformation>();
                }

                this.ViewModel.AddLinkCommand = new DelegateCommand<object>(param => this.CanExecute_AddButton_Click(param), param => this.AddButton_Click(param));
                this.ViewModel.RemoveLinkCommand = new DelegateCommand<object>(param => this.CanExecute_RemoveButton_Click(param), param => this.RemoveButton_Click(param));
                this.ViewModel.AcceptCommand = new DelegateCommand<object>(param => this.OKButton_Click(param));
                this.ViewModel.AddAdditionalInfoToSlot = new DelegateCommand<object>(param => this.CanExecute_AddAditionalInfoToSlot_Click(param), param => this.AddAditionalInfoToSlot_Click(param));
                this.ViewModel.SearchCommand = new DelegateCommand<object>(param => this.SearchCommandImplementation(param));
                this.ViewModel.SelectAllClickCommand = new DelegateCommand<object>(param => this.SelectAllClickCommandImplementation(param));
                this.ViewModel.SelectNoneClickCommand = new DelegateCommand<object>(param => this.SelectNoneClickCommandImplementation(param));
                this.ViewModel.InverseSelectionClickCommand = new DelegateCommand<object>(param => this.InverseSelectionClickCommandImplementation(param));
                this.ViewModel.CopyToClipboardCommand = new DelegateCommand<object>(param => this.CopyToClipboardCommandImplementation(param));
                this.ViewModel.ExportToExcelCommand = new DelegateCommand<object>(param => this.ExportToExcelCommandImplementation(param));
                this.ViewModel.RefreshCommand = new DelegateCommand<object>(param => this.RefreshCommandImplementation(param));

                this.PatternSlotTree1.PatternSlotTree1Property.PatternSlotTreeViewProperty.SelectedItemChanged += this.PatternSlotTreeView_SelectedItemChanged;
                this.PatternSlotTree2.PatternSlotTree1Property.PatternSlotTreeViewProperty.SelectedItemChanged += this.PatternSlotTreeView_SelectedItemChanged;

                this.Links_GridControl.SelectedItemChanged += this.Links_CurrentItemChanged;

                this.KeyDown += this.PatternSlotLinkedWindow_KeyDown;

                this.DataContext = this.ViewModel;

                // With the source side hidden, the target controls move to column 0 and span three
                // columns, so they fill the space the source tree used.
                this.PatternSlotTree1.Visibility = Visibility.Collapsed;
                this.SourcePattern_GroupBox.Visibility = Visibility.Collapsed;

                Grid.SetColumn(this.TargetPattern_GroupBox, 0);
                Grid.SetColumn(this.TargetPattern_StackPanel, 0);
                Grid.SetColumn(this.PatternSlotTree2, 0);
                Grid.SetColumn(this.LinkPatternSlotToOtherPatternSlot_Grid_Links, 0);
                // The add-info button only moves to column 0. Its column span is left as the XAML
                // sets it.
                Grid.SetColumn(this.AddAddionalInfoButton, 0);

                Grid.SetColumnSpan(this.TargetPattern_GroupBox, 3);
                Grid.SetColumnSpan(this.TargetPattern_StackPanel, 3);
                Grid.SetColumnSpan(this.PatternSlotTree2, 3);
                Grid.SetColumnSpan(this.LinkPatternSlotToOtherPatternSlot_Grid_Links, 3);
            }

            return returnStatus;
        }

        /// <summary>
        /// to save parameterization changes
        /// </summary>
        /// <returns>process status</returns>
        private bool Save()
        {
            // Save is called only from OKButton_Click. That method runs from the Accept command,
            // the Return key and the Yes answer of the closing prompt.
            this._Log.Append(global::Cake.DomainReuser.Properties.Resources.StartSavingProcess);
            var result = false;

            // If the Link, its list or CurrentLinks is missing, nothing is written and false is
            // returned without a message, so OK keeps the window open with no explanation.
            if ((this._Link != null) && ((this._Link.LinksPatternSlot != null) && (this.ViewModel.CurrentLinks != null)))
            {
                // The link's own list is rewritten only here, on OK. Until then every add or
                // remove works on the CurrentLinks copy, and Cancel leaves the Link unchanged.
                // At least one link is required. If there are none, the old links are kept and
                // the method returns false.
                if (this.ViewModel.CurrentLinks.Count > 0)
                {
                    // Clearing and re-adding keeps the Link's own list object and replaces its
                    // contents with the grid's entries in grid order.
                    this._Link.LinksPatternSlot.Clear();

                    foreach (var linkslotSlot in this.ViewModel.CurrentLinks)
                    {
                        this._Link.LinksPatternSlot.Add(linkslotSlot);
                    }

                    result = true;
                }
                else
                {
                    // This failure is shown to the user, unlike the one above, because the user
                    // can correct it by adding a link.
                    MessageBox.Show(global::Cake.DomainReuser.Properties.Resources.EnlacesMinimosSLOTs, global::Cake.DomainReuser.Properties.Resources.MinLinksSLOTs, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets paths 1 & 2.
        /// </summary>
        /// <param name="OutPath1">The out path1.</param>
        /// <param name="OutPath2">The out path2.</param>
        /// <returns>process status</returns>
        private bool GetPath(out List<int> OutPath1, out List<int> OutPath2)
        {
            // Both lists are created first, so callers always get non-null lists, even when a tree
            // has no selection and false is returned.
            OutPath1 = new List<int>();
            OutPath2 = new List<int>();

            List<SlotRestrictionSetup> slotPath1;
            List<SlotRestrictionSetup> slotPath2;

            // Each path is the sequence of SlotRestrictionSetup entries that the tree reports for
            // its selected slot.
            slotPath1 = this.PatternSlotTree1.GetSelectedPatternSlotPath();
            slotPath2 = this.PatternSlotTree2.GetSelectedPatternSlotPath();

            foreach (var SlotRestrictionSetup in slotPath1)
            {
                // Only the InternalCode of each step is kept. For example, a path of two setups
                // whose slots have codes 4 and 9 yields [4, 9], which CanExecute_AddButton_Click
                // later renders as "/4/9".
                OutPath1.Add(SlotRestrictionSetup.OriginalPatternSlot.InternalCode);
            }

            foreach (var SlotRestrictionSetup in slotPath2)
            {
                OutPath2.Add(SlotRestrictionSetup.OriginalPatternSlot.InternalCode);
            }

            // This is true only when both sides give at least one code. An empty list on either
            // side makes it false, but both lists are still returned to the caller.
            return (OutPath1.Count > 0) && (OutPath2.Count > 0);
        }

        /// <summary>
        /// add new link between pattern source and target
        /// </summary>
        /// <param name="sender">button event object</param>
        private void AddButton_Click(object sender)
        {
            // Every failure below is only appended to _Log. The user sees no message, and
            // CurrentLinks is left unchanged.
            this._Log.Append(global::Cake.DomainReuser.Properties.Resources.StartAddNewLinkProcess);

            if (this.ViewModel.CurrentLinks != null)
            {
                // Model generation mode needs only the right tree. The link pairs the target
                // pattern and the typed input value with the selected target slot and its path.
                if (this.ViewModel.ModelGenerationMode)
                {
                    if (this.PatternSlotTree2 != null)
                    {
                        if (this.PatternSlotTree2.GetSelectedPatternSlot().OriginalPatternSlot != null)
                        {
                            if (this.PatternSlotTree2.GetSelectedPatternSlot().OriginalPatternSlot != null)
                            {
                                List<int> path1;
                                List<int> path2;

                                var pathSuccess = this.GetPath(out path1, out path2);
                                // Here the target pattern fills the first pattern argument of the
                                // new link, and only its presence decides whether the link is
                                // added. pathSuccess is used only for the failure log.
                                var patternSource = this.ViewModel.SelectedPattern2;

                                if (patternSource != null)
                                {
                                    // Only path2 from GetPath is passed in this mode, and path1 is
                                    // not used.
                                    var linkedPair = new SlotLinkedInformation(patternSource, this.ViewModel.InputValueModelGeneration, this.PatternSlotTree2.GetSelectedPatternSlot().OriginalPatternSlot, path2);

                                    // Contains uses SlotLinkedInformation's equality, so a pair
                                    // equal to one already in the grid is not added a second time.
                                    if (!this.ViewModel.CurrentLinks.Contains(linkedPair))
                                    {
                                        this.ViewModel.CurrentLinks.Add(linkedPair);
                                    }

                                    // The entry is logged even when the pair was already present.
                                    // Any entry here makes a close without OK ask whether to save.
                                    this.logChangesDone?.Add(string.Format(global::Cake.DomainReuser.Properties.Resources.LinkAdded, linkedPair.ToString()));
                                }
                                else
                                {
                                    if (!pathSuccess)
                                    {
                                        this._Log.Append(global::Cake.DomainReuser.Properties.Resources.GetSlotPathHasFailed);
                                        this._Log.Append(Environment.NewLine);
                                    }

                                    if (patternSource == null)
                                    {
                                        this._Log.Append(global::Cake.DomainReuser.Properties.Resources.TargetPatternCouldNotBeFound);
                                        this._Log.Append(Environment.NewLine);
                                    }
                                }
                            }
                            else
                            {
                                this._Log.AppendFormat(global::Cake.DomainReuser.Properties.Resources.OriginalSlotsNotFound, this.PatternSlotTree1.GetSelectedPatternSlot().OriginalPatternSlot, this.PatternSlotTree2.GetSelectedPatternSlot().OriginalPatternSlot);
                                this._Log.Append(Environment.NewLine);
                            }
                        }
                        else
                        {
                            this._Log.AppendFormat(global::Cake.DomainReuser.Properties.Resources.SlotsNotFound, this.PatternSlotTree1.GetSelectedPatternSlot(), this.PatternSlotTree2.GetSelectedPatternSlot());
                            this._Log.Append(Environment.NewLine);
                        }
                    }
                }
                else
                {
                    // Normal mode needs a selected slot with an original slot on both trees, a
                    // path on both sides and both patterns set. Each missing piece is logged
                    // separately below.
                    if ((this.PatternSlotTree1 != null) && (this.PatternSlotTree2 != null))
                    {
                        if ((this.PatternSlotTree1.GetSelectedPatternSlot() != null) && (this.PatternSlotTree2.GetSelectedPatternSlot() != null))
                        {
                            if ((this.PatternSlotTree1.GetSelectedPatternSlot().OriginalPatternSlot != null) && (this.PatternSlotTree2.GetSelectedPatternSlot().OriginalPatternSlot != null))
                            {
                                List<int> path1;
                                List<int> path2;

                                var pathSuccess = this.GetPath(out path1, out path2);
                                var patternSource = this.ViewModel.SelectedPattern1;
                                var patternTarget = this.ViewModel.SelectedPattern2;

                                if (pathSuccess && ((!(patternSource == null)) && (!(patternTarget == null))))
                                {
                                    // The arguments go in this order: source pattern, target
                                    // pattern, left slot, right slot, left path, right path.
                                    // Links_SelectionChanged later reads Path1 and Path2 back to
                                    // reselect these slots.
                                    var linkedPair = new SlotLinkedInformation(patternSource, patternTarget, this.PatternSlotTree1.GetSelectedPatternSlot().OriginalPatternSlot, this.PatternSlotTree2.GetSelectedPatternSlot().OriginalPatternSlot, path1, path2);

                                    if (!this.ViewModel.CurrentLinks.Contains(linkedPair))
                                    {
                                        this.ViewModel.CurrentLinks.Add(linkedPair);
                                    }

                                    this.logChangesDone?.Add(string.Format(global::Cake.DomainReuser.Properties.Resources.LinkAdded, linkedPair.ToString()));
                                }
                                else
                                {
                                    if (!pathSuccess)
                                    {
                                        this._Log.Append(global::Cake.DomainReuser.Properties.Resources.GetSlotPathHasFailed);
                                        this._Log.Append(Environment.NewLine);
                                    }

                                    if (patternSource == null)
                                    {
                                        this._Log.Append(global::Cake.DomainReuser.Properties.Resources.SourcePatternCouldNotBeFound);
                                        this._Log.Append(Environment.NewLine);
                                    }

                                    if (patternTarget == null)
                                    {
                                        this._Log.Append(global::Cake.DomainReuser.Properties.Resources.TargetPatternCouldNotBeFound);
                                        this._Log.Append(Environment.NewLine);
                                    }
                                }
                            }
                            else
                            {
                                this._Log.AppendFormat(global::Cake.DomainReuser.Properties.Resources.OriginalSlotsNotFound, this.PatternSlotTree1.GetSelectedPatternSlot().OriginalPatternSlot, this.PatternSlotTree2.GetSelectedPatternSlot().OriginalPatternSlot);
                                this._Log.Append(Environment.NewLine);
                            }
                        }
                        else
                        {
                            this._Log.AppendFormat(global::Cake.DomainReuser.Properties.Resources.SlotsNotFound, this.PatternSlotTree1.GetSelectedPatternSlot(), this.PatternSlotTree2.GetSelectedPatternSlot());
                            this._Log.Append(Environment.NewLine);
                        }
                    }
                    else
                    {
                        this._Log.AppendFormat(global::Cake.DomainReuser.Properties.Resources.PatternsNotFound, this.PatternSlotTree1, this.PatternSlotTree2);
                        this._Log.Append(Environment.NewLine);
                    }
                }
            }
            else
            {
                this._Log.Append(global::Cake.DomainReuser.Properties.Resources.ListLinksBetweenSlotsCannotBeFound);
                this._Log.Append(Environment.NewLine);
            }

            // The Add command is re-evaluated after every attempt, so the button turns off once
            // the selected pair is in the grid.
            this.ViewModel.AddLinkCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// remove an existing link between pattern source and target
        /// </summary>
        /// <param name="sender">button event object</param>
        private void RemoveButton_Click(object sender)
        {
            // This removes every selected row, including the focused one, from CurrentLinks and
            // logs each removal as a change.
            this._Log.Append(global::Cake.DomainReuser.Properties.Resources.StartRemoveLinkProcess);

            if (this.ViewModel != null)
            {
                // The selection is copied into a new collection before the loop, so removing items
                // from CurrentLinks cannot change the sequence being enumerated.
                var currentSelectedItemsCollection = new System.Collections.ObjectModel.ObservableCollection<SlotLinkedInformation>(this.Links_GridControl.GetSelectedItemsIncludingCurrenItem<SlotLinkedInformation>());

                if (currentSelectedItemsCollection?.Count > 0)
                {
                    foreach (var currentSelectedItem in currentSelectedItemsCollection)
                    {
                        this.ViewModel.CurrentLinks.Remove(currentSelectedItem);

                        this.logChangesDone?.Add(string.Format(global::Cake.DomainReuser.Properties.Resources.LinkRemoved, currentSelectedItem.ToString()));
                    }

                    // Selection and focus are cleared, so no row stays selected after its item is
                    // gone.
                    this.Links_GridControl.SelectedItems?.Clear();
                    this.Links_GridControl.CurrentItem = null;
                }
            }
            else
            {
                this._Log.Append(global::Cake.DomainReuser.Properties.Resources.ViewModelCouldNotBeFound);
            }

            // Add is re-evaluated because a removed pair may now be added again.
            this.ViewModel.AddLinkCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// add additional information to selected pattern slot
        /// </summary>
        /// <param name="sender">button event object</param>
        private void AddAditionalInfoToSlot_Click(object sender)
        {
            #region Get setup data

            Boolean SaveActive = true;
            String InformationTabHeader = global::Cake.DomainReuser.Properties.Resources.InformationGarneredFromOntology;

            Int32 InformationTabHeader_Index = 1;
            var mp = new MetapropertiesWindow();

            // Only the right tree is used, so additional information is always edited for a target
            // slot. With no original slot selected, the method returns before opening anything.
            Pattern_SLOT OriginalPatternSlot = this.PatternSlotTree2.GetSelectedPatternSlot()?.OriginalPatternSlot;

            if ((OriginalPatternSlot == null))
            {
                return;
            }

            #region Get additionalinfo operands from DB

            AdditionalInfoForSLOT additionalInfoValues = new AdditionalInfoForSLOT();
            List<IGenericContainer> additionalInfoOperations_ListBox = new List<IGenericContainer>();

            Dictionary<String, List<Cake.Engine.Enums.METAPROPERTIESIndexValueType>> addInfoTypes = null;

            #endregion

            // The name and description passed to the editor come from the slot's artifact when it
            // has one. Otherwise a name is built from the restriction's formatted description, or
            // from the slot's formatted string, and a generic description is used.
            CAKEArtifact ArtifactToUse = OriginalPatternSlot.Artifact;
            ICollection<Meta> MetaProperties = new List<Meta>();
            string ArtifactName = string.Empty;
            string ArtifactDescription = string.Empty;

            if ((ArtifactToUse != null))
            {
                ArtifactName = ArtifactToUse.Name;
                ArtifactDescription = ArtifactToUse.Description;
            }
            else
            {
                if (OriginalPatternSlot.PatternRestriction != null)
                {
                    ArtifactName = string.Format(global::Cake.DomainReuser.Properties.Resources.ArtifactFor, OriginalPatternSlot.PatternRestriction.Description.GetFormattedPattern());
                }
                else
                {
                    ArtifactName = string.Format(global::Cake.DomainReuser.Properties.Resources.ArtifactFor, OriginalPatternSlot.GetFormattedString());
                }

                ArtifactDescription = global::Cake.DomainReuser.Properties.Resources.AdditionalInformationForTextGeneration;
            }

            // Each operation the slot offers is wrapped as a string container for the editor's
            // list. The cast expects every item to be a string.
            foreach (Object obj in additionalInfoValues.GetOperationFromSLOT(OriginalPatternSlot))
            {
                additionalInfoOperations_ListBox.Add(new KnowledgeManager.PL.TokenEditorComboBox.GenericContainer((String)obj));
            }

            // The value types for each key come from the same slot and go to the editor unchanged.
            addInfoTypes = additionalInfoValues.GetTypeOfValuesFromSLOT(OriginalPatternSlot);
            #endregion

            // There are two paths. A slot without an artifact lets the editor create one. A slot
            // with an artifact gets a copy to edit, so the current artifact is left alone until OK
            // or the closing prompt decides what happens to it.
            if (ArtifactToUse == null)
            {
                // A null artifact is passed here, and the result is read back afterwards from
                // PropertiesArtifact.
                mp.Init(this._dataStore, MetaProperties, ArtifactToUse, ArtifactName, ArtifactDescription, true, true, SaveActive, additionalInfoOperations_ListBox, addInfoTypes, InformationTabHeader, InformationTabHeader_Index, OriginalPatternSlot);
                mp.ShowDialog();

                if (mp.DialogResult == true)
                {
                    // The artifact from the editor is given the slot additional-information type
                    // and saved before it is attached to the slot.
                    mp.PropertiesArtifact.ArtifactType = this._dataStore.Engine.AdditionalInformationPatternSLOTArtifactType;
                    mp.PropertiesArtifact.SaveIncremental();

                    // Only the first accepted edit of a slot records its earlier artifact, which
                    // is null in this branch. A later OK therefore deletes nothing for this slot,
                    // and a No on close resets it to null.
                    if (!this._DictionaryPatternSLOTArtifacts.ContainsKey(OriginalPatternSlot))
                    {
                        this._DictionaryPatternSLOTArtifacts.Add(OriginalPatternSlot, OriginalPatternSlot.Artifact);
                    }

                    // An artifact left with zero metaproperties is deleted, and the slot ends with
                    // no artifact. A null MetaProperties collection does not equal 0, so that
                    // artifact is kept.
                    if ((mp.PropertiesArtifact != null) && ((mp.PropertiesArtifact.MetaProperties?.Count == 0)))
                    {
                        mp.PropertiesArtifact.Delete();
                        mp.PropertiesArtifact.SaveIncremental();
                        OriginalPatternSlot.Artifact = null;
                    }
                    else
                    {
                        // Otherwise the edited artifact becomes the slot's artifact. The earlier
                        // one stays recorded in the dictionary until OK or No.
                        OriginalPatternSlot.Artifact = mp.PropertiesArtifact;
                    }
                }
            }
            else
            {
                // The clone is a new artifact of the additional-information type in the engine's
                // working language, so the editor never changes the slot's current artifact in
                // place.
                var InformationArtifactType = this._dataStore.Engine.AdditionalInformationPatternSLOTArtifactType;

                var newArtifactClon = new CAKEArtifact(this._dataStore.Engine, ArtifactName, InformationArtifactType, string.Empty, null, this._dataStore.Engine.WorkingLanguage, false, null, false, null, null, null, null, null, 0)
                {
                    Description = ArtifactDescription
                };

                // CopyTo_WithCreatedArtifact fills the clone passed by ref from the existing
                // artifact.
                ArtifactToUse.CopyTo_WithCreatedArtifact(ref newArtifactClon, true, true);

                // The clone's metaproperties become the editor's working set, and the clone is
                // saved before the editor opens.
                MetaProperties = newArtifactClon.MetaProperties;
                newArtifactClon.SaveIncremental();

                mp.Init(this._dataStore, MetaProperties, newArtifactClon, ArtifactName, ArtifactDescription, true, true, SaveActive, additionalInfoOperations_ListBox, addInfoTypes, InformationTabHeader, InformationTabHeader_Index, OriginalPatternSlot);
                mp.ShowDialog();

                if (mp.DialogResult == true)
                {
                    if (!this._DictionaryPatternSLOTArtifacts.ContainsKey(OriginalPatternSlot))
                    {
                        this._DictionaryPatternSLOTArtifacts.Add(OriginalPatternSlot, OriginalPatternSlot.Artifact);
                    }

                    // The dictionary holds what the slot had before its first edit in this window.
                    // If the slot now points to something else, that is a clone accepted earlier
                    // in this session, and it is deleted because the new result replaces it.
                    // Example: original A, the first edit accepts clone B, the second edit accepts
                    // clone C. Here B differs from A and is deleted, while A waits for OK.
                    if (OriginalPatternSlot.Artifact != this._DictionaryPatternSLOTArtifacts[OriginalPatternSlot])
                    {
                        OriginalPatternSlot.Artifact.Delete();
                        OriginalPatternSlot.Artifact.SaveIncremental();
                    }

                    // This is the same empty check as in the other branch: a clone left with no
                    // metaproperties is deleted, and the slot is set to no artifact.
                    if ((mp.PropertiesArtifact != null) && ((mp.PropertiesArtifact.MetaProperties?.Count == 0)))
                    {
                        mp.PropertiesArtifact.Delete();
                        mp.PropertiesArtifact.SaveIncremental();
                        OriginalPatternSlot.Artifact = null;
                    }
                    else
                    {
                        OriginalPatternSlot.Artifact = mp.PropertiesArtifact;
                    }
                }
                else
                {
                    // On cancel the unused clone is deleted and stored with Save, and the slot
                    // keeps the artifact it had.
                    newArtifactClon.Delete();

                    newArtifactClon.Save();
                    newArtifactClon = null;
                }
            }

            // The right tree is reloaded from its pattern so it shows the slot's new artifact
            // state. This reload also clears the grid selection.
            this.UpdateVisualTree(this.ViewModel.SelectedPattern2, this.ViewModel.PatternSelector2);
        }

        /// <summary>
        /// accept all edit operations
        /// </summary>
        /// <param name="sender">button event object</param>
        private void OKButton_Click(object sender)
        {
            // The wait cursor covers Save and the deletions. Afterwards it is set to Arrow instead
            // of being cleared like in the other handlers.
            Mouse.OverrideCursor = Cursors.Wait;

            // Each artifact the slots had before this dialog edited them is deleted once the new
            // ones are kept. Hidden ones are skipped, as those were already deleted. The
            // dictionary is emptied so a second OK, for example from the Closing prompt, deletes
            // nothing twice.
            // Save returns false when the list of links is empty. The window then stays open, and
            // the artifacts below are left as they are.
            var result = this.Save();

            // A null or empty dictionary skips the deletion loop entirely.
            if (result && this._DictionaryPatternSLOTArtifacts?.Count > 0)
            {
                foreach (var pattern_SLOT in this._DictionaryPatternSLOTArtifacts.Keys)
                {
                    // A null value stands for a slot that had no artifact before its first edit,
                    // so there is nothing to delete for it.
                    if ((this._DictionaryPatternSLOTArtifacts[pattern_SLOT] != null) && (this._DictionaryPatternSLOTArtifacts[pattern_SLOT].State != Cake.Engine.Enums.CAKEElementState.Hidden))
                    {
                        this._DictionaryPatternSLOTArtifacts[pattern_SLOT].Delete();
                        this._DictionaryPatternSLOTArtifacts[pattern_SLOT].SaveIncremental();
                    }
                }

                this._DictionaryPatternSLOTArtifacts.Clear();
            }

            Mouse.OverrideCursor = Cursors.Arrow;
            // DialogResult is set only on success. Setting it closes the modal window, and
            // Window_Closing then sees true and skips its prompt.
            if (result)
            {
                this.DialogResult = true;
                this.Cursor = null;
            }
        }

        /// <summary>
        /// for continue or abort closing windows process
        /// </summary>
        /// <param name="sender">object event</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The prompt appears only when something changed: a slot artifact was edited, or a
            // link add or remove was logged.
            if (((this._DictionaryPatternSLOTArtifacts != null) && (this._DictionaryPatternSLOTArtifacts.Count > 0)) || ((this.logChangesDone != null) && (this.logChangesDone.Count > 0)))
            {
                // A true DialogResult means OK already saved, so closing goes ahead without
                // asking.
                if ((this.DialogResult == false) || (this.DialogResult == null))
                {
                    // Yes is the default button. Yes saves through the OK path, No rolls back the
                    // artifact edits, and Cancel keeps the window open.
                    var messageQuestion = MessageBox.Show(this, global::Cake.DomainReuser.Properties.Resources.QuestionSaveChanges, this._AssemblyTitle, MessageBoxButton.YesNoCancel, MessageBoxImage.Asterisk, MessageBoxResult.Yes);

                    if (messageQuestion == MessageBoxResult.Yes)
                    {
                        // OKButton_Click sets DialogResult only when Save succeeds. e.Cancel is
                        // set to false either way, so the close continues.
                        this.OKButton_Click(null);
                        e.Cancel = false;
                    }
                    else if (messageQuestion == MessageBoxResult.No)
                    {
                        // This is the rollback. Each edited slot's current artifact, made during
                        // this session, is deleted unless Hidden, then saved and replaced by the
                        // artifact recorded before the first edit, which may be null. Link changes
                        // need no rollback because they never reached the Link.
                        if (this._DictionaryPatternSLOTArtifacts?.Count > 0)
                        {
                            foreach (var pattern_SLOT in this._DictionaryPatternSLOTArtifacts.Keys)
                            {
                                if (pattern_SLOT.Artifact != null)
                                {
                                    if (pattern_SLOT.Artifact.State != Cake.Engine.Enums.CAKEElementState.Hidden)
                                    {
                                        pattern_SLOT.Artifact.Delete();
                                    }

                                    // SaveIncremental runs even for a Hidden artifact, whose
                                    // Delete call was skipped above.
                                    pattern_SLOT.Artifact.SaveIncremental();
                                }

                                pattern_SLOT.Artifact = this._DictionaryPatternSLOTArtifacts[pattern_SLOT];
                            }
                        }

                        // This marks the dialog as rejected.
                        this.DialogResult = false;
                        this.Cursor = null;
                    }
                    else if (messageQuestion == MessageBoxResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Opening event of the PopupMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void PopupMenu_Opening(object sender, CancelEventArgs e)
        {
            // The wrapped collection holds the grid's selection plus its focused row, so a focused
            // row alone counts as selected.
            var currentSelectedItemsCollection = new System.Collections.ObjectModel.ObservableCollection<SlotLinkedInformation>(this.Links_GridControl.GetSelectedItemsIncludingCurrenItem<SlotLinkedInformation>());

            if ((currentSelectedItemsCollection != null) && (currentSelectedItemsCollection.Count > 0))
            {
                this.ViewModel.AreLinksSelected = true;
            }
            else
            {
                this.ViewModel.AreLinksSelected = false;
            }

            // AreLinksSelected is set before UpdateReadProperties runs, so that call sees the flag
            // for the current selection.
            this.ViewModel.UpdateReadProperties();
        }

        /// <summary>
        /// Handles the Click event of the Search_BarButtonItem control.
        /// </summary>
        /// <param name="obj">Option name</param>
        private void SearchCommandImplementation(object obj)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // If the search panel is already visible, it only gets focus. Otherwise it is opened,
            // so one command both opens and focuses it.
            if ((this.Links_TableView.SearchControl != null) && (this.Links_TableView.SearchControl.IsVisible))
            {
                this.Links_TableView.SearchControl.Focus();
            }
            else
            {
                this.Links_TableView.ShowSearchPanel(true);
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Handles the Click event of the SelectAll_BarButtonItem control.
        /// </summary>
        /// <param name="obj">Option name</param>
        private void SelectAllClickCommandImplementation(object obj)
        {
            // The wait cursor is set before each grid operation in these handlers and cleared
            // right after it.
            Mouse.OverrideCursor = Cursors.Wait;
            this.Links_GridControl.SelectAll();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Handles the Click event of the SelectNone_BarButtonItem control.
        /// </summary>
        /// <param name="obj">Option name</param>
        private void SelectNoneClickCommandImplementation(object obj)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // CurrentItem is cleared first because the selection helpers used in this class count
            // the focused row as selected. UnselectAll alone would leave that row counted.
            this.Links_GridControl.CurrentItem = null;
            this.Links_GridControl.UnselectAll();
            // The handler is called with null arguments only to re-evaluate the three commands. It
            // does not read its arguments.
            this.PatternSlotTreeView_SelectedItemChanged(null, null);
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Handles the Click event of the InverseSelection_BarButtonItem control.
        /// </summary>
        /// <param name="obj">Option name</param>
        private void InverseSelectionClickCommandImplementation(object obj)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.Links_GridControl.InvertSelection();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Handles the Click event of the CopyToClipboard_BarButtonItem control.
        /// </summary>
        /// <param name="obj">Option name</param>
        private void CopyToClipboardCommandImplementation(object obj)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // Only the rows currently selected in the grid are copied.
            this.Links_GridControl.CopySelectedItemsToClipboard();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Handles the Click event of the ExportToExcel_BarButtonItem control.
        /// </summary>
        /// <param name="obj">Option name</param>
        private void ExportToExcelCommandImplementation(object obj)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.Links_GridControl.ExportXLS();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Handles the Click event of the Refresh_BarButtonItem control.
        /// </summary>
        /// <param name="obj">Option name</param>
        private void RefreshCommandImplementation(object obj)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // The focused row is added to SelectedItems before RefreshData, so a row that was only
            // focused is still selected after the reload.
            this.Links_GridControl.SelectedItems = new System.Collections.ObjectModel.ObservableCollection<SlotLinkedInformation>(this.Links_GridControl.GetSelectedItemsIncludingCurrenItem<SlotLinkedInformation>());
            this.Links_GridControl.RefreshData();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Links_s the current item changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void Links_CurrentItemChanged(object sender, DevExpress.Xpf.Grid.CurrentItemChangedEventArgs e)
        {
            // Remove is allowed whenever a row is selected or focused, so every current-item
            // change re-evaluates it.
            this.ViewModel.RemoveLinkCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Handles the SelectedItemChanged event of the PatternSlotTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedPropertyChangedEventArgs{Object}"/> instance containing the event data.</param>
        private void PatternSlotTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Each selection change in either tree re-evaluates all three predicates. None of them
            // reads the event arguments, so callers may pass null.
            this.ViewModel.AddLinkCommand.RaiseCanExecuteChanged();
            this.ViewModel.AddAdditionalInfoToSlot.RaiseCanExecuteChanged();
            this.ViewModel.RemoveLinkCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Handles the KeyDown event of the PatternSlotLinkedWindow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void PatternSlotLinkedWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // e may be null when this is called directly. Return triggers the same save and close
            // as the Accept command.
            if (e?.Key == Key.Return)
            {
                this.OKButton_Click(null);
            }
        }

        /// <summary>
        /// Determines whether this instance [can execute add button click] the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns>Check condition status</returns>
        private bool CanExecute_AddButton_Click(object sender)
        {
            // In normal mode the left and right selections form the candidate pair. In model
            // generation mode the typed input and the right selection are what matter.
            var selected_PatternSlot_LeftPanel = this.PatternSlotTree1.GetSelectedPatternSlot()?.OriginalPatternSlot;
            var selected_PatternSlot_RightPanel = this.PatternSlotTree2.GetSelectedPatternSlot()?.OriginalPatternSlot;

            var path1 = (List<int>)null;
            var path2 = (List<int>)null;
            var isValidPathSelection = this.GetPath(out path1, out path2);

            // Each path becomes a string with a slash before every code. For example, [4, 9]
            // becomes "/4" and then "/4/9", and an empty path stays empty. These strings are
            // compared with SlotLink1 and SlotLink2 of existing links to detect a duplicate.
            var path1_String = string.Empty;
            foreach (var iteratorPathPoint1 in path1)
            {
                path1_String = string.Format("{0}/{1}", path1_String, iteratorPathPoint1);
            }

            var path2_String = string.Empty;
            foreach (var iteratorPathPoint2 in path2)
            {
                path2_String = string.Format("{0}/{1}", path2_String, iteratorPathPoint2);
            }

            /* Case 1: CASE INPUT MODEL AND ADDITIONAL INFORMATION */
            var Condition1 = !string.IsNullOrWhiteSpace(this.ViewModel.InputValueModelGeneration) && selected_PatternSlot_RightPanel != null && (this.ViewModel.CurrentLinks.Where(objectDeMarin => string.Compare(objectDeMarin.SlotLink2, path2_String) == 0).Count() == 0);

            /* Case 2: NORMAL PATTERNS */
            var Condition2 = selected_PatternSlot_LeftPanel != null && selected_PatternSlot_RightPanel != null && (this.ViewModel.CurrentLinks.Where(objectDeMarin => ((string.Compare(objectDeMarin.SlotLink1, path1_String) == 0) && (string.Compare(objectDeMarin.SlotLink2, path2_String) == 0))).Count() == 0);

            // Add is enabled when either case holds. Case 1 needs non-blank input text, a right
            // slot, and no link whose SlotLink2 equals the right path. Case 2 needs slots on both
            // sides and no link with the same pair of path strings. Neither case checks
            // ModelGenerationMode.
            return (Condition1 || Condition2);
        }

        /// <summary>
        /// Determines whether this instance [can execute remove button click] the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns>Check condition status</returns>
        private bool CanExecute_RemoveButton_Click(object sender)
        {
            var result = false;

            // The helper includes the focused row, so Remove is enabled when a row is only
            // focused. RemoveButton_Click uses the same helper, so the button state and the
            // removal agree.
            var currentSelectedItemsCollection = new System.Collections.ObjectModel.ObservableCollection<SlotLinkedInformation>(this.Links_GridControl.GetSelectedItemsIncludingCurrenItem<SlotLinkedInformation>());

            if (currentSelectedItemsCollection?.Count > 0)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Determines whether this instance [can execute add aditional information to slot click] the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns>Check condition status</returns>
        private bool CanExecute_AddAditionalInfoToSlot_Click(object sender)
        {
            // This matches the guard in AddAditionalInfoToSlot_Click, which returns early in the
            // same null case.
            Pattern_SLOT selected_PatternSlot_RightPanelObject = this.PatternSlotTree2.GetSelectedPatternSlot()?.OriginalPatternSlot;

            return selected_PatternSlot_RightPanelObject != null;
        }

        /// <summary>
        /// update the visual tree after apply edit operation in pattern source or target
        /// </summary>
        /// <param name="Pattern">pattern source or target</param>
        /// <param name="PatternSelector">PatternSelector1 or PatternSelector2 constant</param>
        private void UpdateVisualTree(Pattern Pattern, int PatternSelector)
        {
            // A start marker is appended to _Log on every call, including the early return for a
            // null pattern.
            this._Log.Append(global::Cake.DomainReuser.Properties.Resources.StartUpdatingVisualTreeProcess);

            if (Pattern == null)
            {
                this._Log.Append(global::Cake.DomainReuser.Properties.Resources.PatternsNotFound);
                return;
            }

            // Any selected link row is deselected before the tree is reloaded.
            this.Links_GridControl.SelectedItem = null;

            string patternText = global::Cake.DomainReuser.Properties.Resources.No_Name;

            // Format pattern with $VAR$ instead $0-String-1$
            string patternFormattedName = Pattern.DescriptionFormat;

            var slotRestrictionsFromPattern = new List<SlotRestrictionSetup>();

            // Create a list of slot restrictions from the pattern
            slotRestrictionsFromPattern = this.CreateSlotsRestrictionFromPattern(Pattern);

            // Load PatternSlotTree with the list of slot restrictions created for selected pattern
            // Set SelectedSlot in the PatternSlotTree
            if ((slotRestrictionsFromPattern != null) && (slotRestrictionsFromPattern.Count > 0))
            {
                // The first child setup supplies the tree's header text: its SubPattern's
                // formatted description, or No_Name when it has no SubPattern.
                this.patternSlot = slotRestrictionsFromPattern.First();
                this.patternSlot = slotRestrictionsFromPattern.First();

                if (!patternFormattedName.Contains(global::Cake.DomainReuser.Properties.Resources.ContainsFormattedPattern))
                {
                    patternFormattedName = string.Format(StringFormatter.GetInstance(), global::Cake.DomainReuser.Properties.Resources.FormmattedPattern, patternFormattedName);
                }

                // Set Text of pattern in the SLOT corresponding to Source Pattern
                if (this.patternSlot.SubPattern != null)
                {
                    patternText = this.patternSlot.SubPattern.Description.GetFormattedPattern();
                }
                else
                {
                    patternText = global::Cake.DomainReuser.Properties.Resources.No_Name;
                }

                // PatternSelector routes the slot list to the left or right tree.
                this.LoadSlotsFromPattern(patternText, slotRestrictionsFromPattern, PatternSelector);
            }
        }

        /// <summary>
        /// load pattern slots in the TreeView by pattern Name given by param 1 (pattern source or target)
        /// </summary>
        /// <param name="patternName">pattern Name given by param 1 (pattern source or target)</param>
        /// <param name="patternSlots">pattern slots</param>
        /// <param name="PatternSelector">PatternSelector1 or PatternSelector2 constant</param>
        private void LoadSlotsFromPattern(string patternName, List<SlotRestrictionSetup> patternSlots, int PatternSelector)
        {
            // The selector constants come from the view model. A value matching neither one leaves
            // both trees unchanged.
            if (PatternSelector == this.ViewModel.PatternSelector1)
            {
                this.PatternSlotTree1.Init(this._dataStore, patternName, patternSlots, null, false);
            }
            else if (PatternSelector == this.ViewModel.PatternSelector2)
            {
                this.PatternSlotTree2.Init(this._dataStore, patternName, patternSlots, null, false);
            }
        }

        /// <summary>
        /// create a list of slot restrictions from the pattern source or target
        /// </summary>
        /// <param name="InputPattern">pattern source or target</param>
        /// <returns>list of slot restrictions</returns>
        private List<Cake.DomainReuser.BLL.SlotRestrictionSetup> CreateSlotsRestrictionFromPattern(Pattern InputPattern)
        {
            var result = (List<SlotRestrictionSetup>)null;

            // A null pattern returns null, which UpdateVisualTree treats like an empty list and
            // does not load.
            if (InputPattern != null)
            {
                result = new List<SlotRestrictionSetup>();

                // The root setup is built from the pattern together with its Example, and the
                // slots under it become the tree's content.
                var patternExampleSelected = new List<SlotRestrictionSetup>
                {
                    SemanticAnalysisRepository.CreateNewSlotRestrictionSetupFromPattern(InputPattern, InputPattern.Example)
                };

                var patternCompositeCollection = new List<PatternSlotComposite>();

                var rootComposite = new PatternSlotComposite(patternExampleSelected.First(), null);

                // The root and its direct children are flattened into one list.
                this.AddSlotToAll(patternCompositeCollection, rootComposite);

                // Composites without a PatternSlot are dropped.
                System.Collections.Generic.IEnumerable<SlotRestrictionSetup> tempSlotRestrictionSetupEnumerable = from s in patternCompositeCollection where s.PatternSlot != null select s.PatternSlot;
                // The first remaining entry is removed next. When the root has a PatternSlot, that
                // entry is the root, so only the child slots remain. First needs at least one
                // entry at this point.
                result = tempSlotRestrictionSetupEnumerable.ToList();

                // ReSharper disable once UseIndexedProperty
                result.Remove(result.First());
            }

            return result;
        }

        /// <summary>
        /// add slot to current slots tree
        /// </summary>
        /// <param name="list">current slots tree</param>
        /// <param name="composite">slot to add</param>
        private void AddSlotToAll(List<PatternSlotComposite> list, PatternSlotComposite composite)
        {
            // Only one level is flattened: the composite and its immediate Children, with no
            // recursion, so grandchildren of the root do not reach the list.
            list.Add(composite);
            foreach (var child in composite.Children)
            {
                list.Add(child);
            }
        }

        /// <summary>
        /// When selection is changed in grid link relations
        /// </summary>
        /// <param name="sender">object event</param>
        /// <param name="e">The <see cref="DevExpress.Xpf.Grid.GridSelectionChangedEventArgs"/> instance containing the event data.</param>
        private void Links_SelectionChanged(object sender, DevExpress.Xpf.Grid.GridSelectionChangedEventArgs e)
        {
            // Selecting a link row reselects its two slots in the trees through the stored Path1
            // and Path2, so the trees show which slots the link joins. The cast expects the grid's
            // items to be SlotLinkedInformation, as CurrentLinks holds.
            if (this.Links_GridControl.SelectedItem != null)
            {
                this.PatternSlotTree1.SetSelectedSlotByPath(((SlotLinkedInformation)this.Links_GridControl.SelectedItem).Path1);
                this.PatternSlotTree2.SetSelectedSlotByPath(((SlotLinkedInformation)this.Links_GridControl.SelectedItem).Path2);
            }
        }

        /// <summary>
        /// When mouse double-click is clicked in pattern slot tree
        /// </summary>
        /// <param name="sender">object event</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void PatternSlotTree2_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click opens the same editor as the AddAdditionalInfo command, without going
            // through its CanExecute check. The called method still returns early when the
            // selection has no original slot.
            if (this.PatternSlotTree2?.GetSelectedPatternSlot() != null)
            {
                this.AddAditionalInfoToSlot_Click(sender);
            }
        }

        #endregion

        /// <summary>
        /// This is set by Init. It is used to load the trees, to pass to the metaproperties editor
        /// and to reach the engine when a clone artifact is created.
        /// </summary>
        protected DataStore _dataStore;

        /// <summary>
        /// This holds the first child setup from the latest UpdateVisualTree call that found slots.
        /// </summary>
        private SlotRestrictionSetup patternSlot;

        /// <summary>
        /// This collects progress markers and failure notes from add, remove, save and tree
        /// updates. The failures recorded here are not shown to the user.
        /// </summary>
        private StringBuilder _Log;

        /// <summary>
        /// This holds one text entry per link add or remove. Any entry counts as an unsaved change
        /// for Window_Closing.
        /// </summary>
        private List<string> logChangesDone;

        /// <summary>
        /// This is the Link passed to Init. It stays null when none is given, and Save then writes
        /// nothing.
        /// </summary>
        private Link _Link;

        /// <summary>
        /// This is the caption of the save-changes prompt in Window_Closing.
        /// </summary>
        private string _AssemblyTitle;

        /// <summary>
        /// In order to save additional changes
        /// </summary>
        private Dictionary<Pattern_SLOT, CAKEArtifact> _DictionaryPatternSLOTArtifacts;
    }
}
