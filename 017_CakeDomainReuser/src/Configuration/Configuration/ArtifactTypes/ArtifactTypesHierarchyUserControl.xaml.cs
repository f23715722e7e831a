/*
 * Hosts a WPF tree of artifact types that shows only root types unless a search is active, and
 * lets the user search, jump back to the full hierarchy and edit a type. Init stores the data
 * store, picks an item template by selector mode, loads the engine's artifact types into a sorted
 * collection view and wires the events. The base-class Find and CancelSearch calls raise
 * SearchEvent and DeleteFilterEvent, which Init routes to Search and RemoveFilter. Search stores
 * the criteria in fields and saves the node expansion state into nodeStates; RemoveFilter restores
 * that state and clears _isFilteringView, which decides how editing and the context menu behave.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows;
using System.Text.RegularExpressions;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.CakeElementsWithSuperType;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Extensions;
using Cake.DomainReuser.Configuration.Configuration.ArtifactTypes.ArtifactTypesEditing;
using Cake.DomainReuser.Properties;
using System.Windows.Threading;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Configuration.Configuration.ArtifactTypes
{
    /// <summary>
    /// Interaction logic for ArtifactTypesHierarchyUserControl.xaml
    /// </summary>
    public partial class ArtifactTypesHierarchyUserControl : CakeElementWithSuperTypeUserControlBase
    {
        private DataStore _dataStore;
        private bool _selector;
        private ICollectionView myArtifactTypesView;
        /// <summary>
        /// Sort key passed to LoadDatasInTree when the collection view is built.
        /// </summary>
        private String _sortColumn = "NameFormat";
        private CAKEEngine _engine;
        /// <summary>
        /// Item that was selected when leaving the filtered view; RemoveFilter restores the tree
        /// with this item selected.
        /// </summary>
        private Cake.Engine.ArtifactType lastSelectedArtifactTypeNotFilterView = null;
        /// <summary>
        /// Expanded or collapsed state of tree nodes, filled before a filter replaces the view and
        /// read back by RestoreTreeState.
        /// </summary>
        private Dictionary<string, bool> nodeStates = null;
        private EnumThesaurusSelector _enumTS;
        /// <summary>
        /// True from the moment a search filter is applied until RemoveFilter runs; editing and the
        /// context menu branch on it.
        /// </summary>
        private bool _isFilteringView = false;
        /// <summary>
        /// Last search criteria. The filter delegate reads these fields each time the view
        /// re-filters, so reapplying after an edit uses the same search.
        /// </summary>
        private string internalSearchItem;
        private int internalIdentifier;
        private int internalKmCode;
        private bool? internalHastermsChecked;
        private bool internalNounTypeChecked;
        private bool internalVerbTypeChecked;
        private Action ClearFilter;
        public delegate void SearchEventHandler(string searchingItem, int identifier, int kmCode, bool? hastermsChecked, bool nounTypeChecked, bool verbTypeCheck);
        public event SearchEventHandler SearchEvent;

        public delegate void DeleteFilterEventHandler();
        public event DeleteFilterEventHandler DeleteFilterEvent;

        #region Override Methods
        /// <summary>
        /// Replaces the view's filter with the root-only filter after a save.
        /// </summary>
        public override void RefreshAfterSave()
        {
            ApplyFilterRootInArtifactTypesView();
        }
        /// <summary>
        /// Raises SearchEvent, which Init subscribes to Search; before Init no handler is attached
        /// and the call does nothing.
        /// </summary>
        public override void Find(string searchingItem, int identifier, int kmCode, bool? hastermsChecked, bool nounTypeChecked, bool verbTypeChecked)
        {
            if (SearchEvent != null)
            {
                SearchEvent(searchingItem, identifier, kmCode, hastermsChecked, nounTypeChecked, verbTypeChecked);
            }
        }
        public override void SetClearFilter(Action clearFilterFunction)
        {
            this.ClearFilter = clearFilterFunction;
        }

        /// <summary>
        /// Raises DeleteFilterEvent, handled by RemoveFilter once Init has run.
        /// </summary>
        public override void CancelSearch()
        {
            if (DeleteFilterEvent != null)
            {
                DeleteFilterEvent();
            }
        }

        #endregion

        public ArtifactTypesHierarchyUserControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must run before the other members, because it sets the fields that tree loading and the
        /// filters read. LoadTree reads _dataStore.Engine, so a data store is expected here even
        /// though the engine assignment checks for null.
        /// </summary>
        public void Init(EnumThesaurusSelector enumTS, DataStore dataStore, bool selector)
        {
            _dataStore = dataStore;
            _selector = selector;
            _enumTS = enumTS;
            if (dataStore != null)
            {
                _engine = dataStore.Engine;
            }
            // The template is set before the tree is initialized and loaded, so the first render
            // already uses the selector (two-state) template or the plain view template.
            ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.ItemTemplate = GetDataTemplateForHierarchy();
            ArtifactTypesHierarchyControl.Init(_dataStore, selector);
            LoadTree();
            SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            this.SearchEvent += Search;
            this.DeleteFilterEvent += RemoveFilter;
            ArtifactTypesHierarchyControl.EditArtifactType.Click += EditArtifactType_Click;
            ArtifactTypesHierarchyControl.MouseDoubleClick += EditArtifactType_Click;
            ArtifactTypesHierarchyControl.ContextMenuOpening += ArtifactTypesHierarchyControl_ContextMenuOpening;
            ArtifactTypesHierarchyControl.ExpandAllTree.Click += ExpandAllTree_Click;

        }

        #region Logic


        /// <summary>
        /// Selector mode gets the two-state template and every other mode gets the plain view
        /// template. RemoveFilter also calls this to undo the search template.
        /// </summary>
        private HierarchicalDataTemplate GetDataTemplateForHierarchy()
        {
            HierarchicalDataTemplate dataTemplate = null;
            if (_selector)
                dataTemplate = (HierarchicalDataTemplate)ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.FindResource("HierachicalDataTemplateTreeView_TwoState");
            else
                dataTemplate = (HierarchicalDataTemplate)ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.FindResource("HierachicalDataTemplateView");
            return dataTemplate;
        }

        private void LoadTree()
        {
            LoadTree(false);
        }

        private void LoadTree(bool loadState)
        {
            // Forces a layout pass on the tree before the view is built.
            ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.UpdateLayout();

            // Builds the sorted collection view over the engine's observable artifact type
            // collection and keeps it, so later filter changes apply to the same view.
            myArtifactTypesView = ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.LoadDatasInTree<Cake.Engine.ArtifactType>(_dataStore.Engine.ArtifactTypes.ObservableCollection, _sortColumn);
            ApplyFilterRootInArtifactTypesView();
        }

        private void Search(string searchingItem, int identifier, int kmCode, bool? hastermsChecked, bool nounTypeChecked, bool verbTypeChecked)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                internalSearchItem = searchingItem;
                internalIdentifier = identifier;
                internalKmCode = kmCode;
                internalHastermsChecked = hastermsChecked;
                internalNounTypeChecked = nounTypeChecked;
                internalVerbTypeChecked = verbTypeChecked;
                // Captures the current node expansion before the view changes, so RemoveFilter can
                // put the tree back as it was.
                DatagridWPFExtensions.CreateSaveStructureForTree(ref nodeStates);
                ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.SaveTreeState(ref nodeStates);
                // Only the ALL selector swaps to the filtering template; other selectors keep
                // their current template while filtered.
                if (_enumTS == EnumThesaurusSelector.ALL)
                    ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.FindResource("FilteringDataTemplateTreeView");

                int countView = ApplyFiltersInArtifactTypeView();

            }
            catch (Exception ex1)
            {
                // Any failure is logged, and the wait cursor is still cleared in finally.
                LogV15.GetInstance().WriteException(ex1);
            }
            finally
            {

                Mouse.OverrideCursor = null;
            }
        }
        /// <summary>
        /// Keeps only root types, meaning those whose GenericType_Simple is the type itself; their
        /// descendants come from the hierarchical template. Items that are not an ArtifactType are
        /// hidden.
        /// </summary>
        private void ApplyFilterRootInArtifactTypesView()
        {
            if (myArtifactTypesView != null)
            {
                int count = 0;
                myArtifactTypesView.Filter = delegate (object obj)
                {
                    Cake.Engine.ArtifactType artifactType = obj as Cake.Engine.ArtifactType;
                    if (artifactType != null)
                    {
                        bool help = (artifactType.GenericType_Simple == artifactType);
                        count++;
                        return help;
                    }
                    return false;
                };
                (ArtifactTypesHierarchyControl).ArtifactTypesHierarchyCounter = count;
            }
        }

        private int ApplyFiltersInArtifactTypeView()
        {
            // The view is marked as filtering before anything changes, even when no view exists
            // yet.
            _isFilteringView = true;
            int count = 0;
            if (myArtifactTypesView != null)
            {
                bool success = false;
                Regex myTextRegExp = null;
                bool? artifactTypesWithoutTerms = null;

                if (internalHastermsChecked != null)
                    artifactTypesWithoutTerms = internalHastermsChecked;
                List<Artifact> artifacts = null;
                // The filter is assigned on the dispatcher at Background priority.
                this.Dispatcher.Invoke(DispatcherPriority.Background, (Action)(() =>
                {
                    myArtifactTypesView.Filter = delegate (object obj)
                    {

                        Cake.Engine.ArtifactType artifactType = obj as Cake.Engine.ArtifactType;
                        if (artifactType != null)
                        {
                            // A type passes when its name matches the search text and each numeric
                            // criterion is either 0 (unused) or equal: identifier against
                            // InternalCode, and kmCode against JC. For example, identifier 0 and
                            // kmCode 7 keep only types with a matching name whose JC is 7. The
                            // fourth Matches argument is a flag computed from the engine's working
                            // language.
                            success = (internalSearchItem.Matches(artifactType.Name, ref myTextRegExp, true, _engine != null && _engine.WorkingLanguage != null && _engine.WorkingLanguage.JC == 33, true))
                                && (internalIdentifier == 0 || (internalIdentifier != 0 && internalIdentifier == artifactType.InternalCode))
                                && (internalKmCode == 0 || (internalKmCode != 0 && internalKmCode == artifactType.JC));
                            // The artifacts criterion applies only when it is set. True keeps
                            // types with at least one artifact; false keeps types with none, where
                            // a null list counts as none.
                            if (success && artifactTypesWithoutTerms != null)
                            {
                                artifacts = artifactType.Artifacts();
                                success = (artifactTypesWithoutTerms == true && (artifacts != null && artifacts.Count > 0)) || (artifactTypesWithoutTerms == false && (artifacts == null || (artifacts != null && artifacts.Count == 0)));
                            }
                            if (success)
                            {
                                count++;
                                return true;
                            }
                        }
                        return false;
                    };
                }));
            }
            (ArtifactTypesHierarchyControl).ArtifactTypesHierarchyCounter = count;
            return count;
        }

        /// <summary>
        /// Re-runs the stored search after an edit, so the edited type is shown or hidden by the
        /// same criteria.
        /// </summary>
        private void ApplyFiltersInArtifactTypeViewWhenFiltersActive()
        {
            int count = 0;
            count = ApplyFiltersInArtifactTypeView();
        }

        /// <summary>
        /// Bound to the ExpandAllTree menu item. Outside a search it expands the selected node's
        /// subtree. During a search it remembers the selection, removes the filter and reselects
        /// the item through its breadcrumb path. Nothing happens when no item is selected.
        /// </summary>
        private void ExpandAllTree_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                Cake.Engine.ArtifactType selectedArtifactTypeCollection = (Cake.Engine.ArtifactType)ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.SelectedItem;
                if (selectedArtifactTypeCollection != null)
                {
                    if (!_isFilteringView)
                    {
                        ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.ExpandAllSelectedNode<Cake.Engine.ArtifactType>((Cake.Engine.ArtifactType)ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.SelectedItem);
                    }
                    else
                    {
                        lastSelectedArtifactTypeNotFilterView = (Cake.Engine.ArtifactType)ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.SelectedItem;

                        // RemoveFilter must run first, because it restores the full tree where the
                        // breadcrumb path can be followed.
                        RemoveFilter();

                        List<Cake.Engine.ArtifactType> artifactTypesCollection = GetCorrectPathToSelectItem(lastSelectedArtifactTypeNotFilterView, lastSelectedArtifactTypeNotFilterView);
                        ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.SetSelectedTreeViewItem<Cake.Engine.ArtifactType>(artifactTypesCollection, lastSelectedArtifactTypeNotFilterView);
                    }
                }
            }
            catch (Exception ex1)
            {
                LogV15.GetInstance().WriteException(ex1);
            }
            finally
            {

                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Undoes Search: restores the normal template, reapplies the root-only filter and restores
        /// the saved expansion state with lastSelectedArtifactTypeNotFilterView selected.
        /// </summary>
        private void RemoveFilter()
        {
            ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.ItemTemplate = GetDataTemplateForHierarchy();
            ApplyFilterRootInArtifactTypesView();
            ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.RestoreTreeState(lastSelectedArtifactTypeNotFilterView, nodeStates);
            _isFilteringView = false;
        }




        /// <summary>
        /// Also handles double-click on the tree. Editing is skipped under the JUST_TABLES_SELECTED
        /// selector.
        /// </summary>
        private void EditArtifactType_Click(object sender, RoutedEventArgs e)
        {
            if (_enumTS != EnumThesaurusSelector.JUST_TABLES_SELECTED)
                EditArtifactType();
        }

        private bool EditArtifactType()
        {
            return EditArtifactType(null);
        }

        /// <summary>
        /// Edits the given type, or the selected one when null. Returns false only when an
        /// exception occurs, after logging it and showing a message. No selection, a type that
        /// cannot be changed or a cancelled dialog still return true.
        /// </summary>
        private bool EditArtifactType(Cake.Engine.ArtifactType editingArtifactType)
        {
            bool retVal = false;
            try
            {
                if (editingArtifactType == null)
                {
                    if (ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.SelectedItem != null)
                        editingArtifactType = (Cake.Engine.ArtifactType)this.ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.SelectedItem;
                }
                if (editingArtifactType != null)
                {
                    if (editingArtifactType.CanChangeElement_TakingIntoAccountLibrary())
                    {

                        Cake.Engine.ArtifactType parentArtifactType = editingArtifactType.GenericType_Simple;
                        // Reference comparison: a root type is its own GenericType_Simple.
                        bool wasRootSomeTerm = (object)editingArtifactType == (object)parentArtifactType;
                        ArtifactTypeEditionWindow artifactTypeEditionWindow = new ArtifactTypeEditionWindow();
                        artifactTypeEditionWindow.Init(_dataStore, editingArtifactType);

                        if (artifactTypeEditionWindow.ShowDialog() == true)
                        {
                            // During a search the stored filter is reapplied instead of the
                            // hierarchy being rebuilt.
                            if (_isFilteringView)
                            {
                                ApplyFiltersInArtifactTypeViewWhenFiltersActive();
                            }
                            else
                            {
                                // For a child type the parent's collection is notified. The root
                                // flag is then recomputed from IsChild, since the edit may have
                                // changed where the type sits.
                                if (!wasRootSomeTerm)
                                {
                                    parentArtifactType.NotifyObservableCollection();
                                    wasRootSomeTerm = !editingArtifactType.IsChild;
                                }

                                // Refreshes using the root of the edited type as it stands after
                                // the dialog.
                                RefreshTreeAfterOperation(artifactTypeEditionWindow.EditingArtifactType.GenericType_Simple, artifactTypeEditionWindow.EditingArtifactType, wasRootSomeTerm);
                            }
                        }
                    }
                }
                retVal = true;
            }
            catch (Exception ex1)
            {
                LogV15.GetInstance().WriteException(ex1);
                retVal = false;
                MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_TERM_TAG, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            return retVal;
        }

        #endregion

        /// <summary>
        /// The ExpandAllTree item is shown only in a filtered view, relabelled as the
        /// view-in-hierarchy action; otherwise it is collapsed.
        /// </summary>
        private void ArtifactTypesHierarchyControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (_isFilteringView)
            {
                ArtifactTypesHierarchyControl.ExpandAllTree.Header = DatagridResources.ViewArtifactTypeInHierarchy;
                ArtifactTypesHierarchyControl.ExpandAllTree.Visibility = Visibility.Visible;
            }
            else
            {
                ArtifactTypesHierarchyControl.ExpandAllTree.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Computes the breadcrumb path before refiltering, then refreshes the root view with the
        /// parent selected, then updates the collection and selects the child along that path.
        /// </summary>
        private void RefreshTreeAfterOperation(Cake.Engine.ArtifactType parentArtifactType, Cake.Engine.ArtifactType childArtifactType, bool wasRootSomeTerm)
        {
            List<Cake.Engine.ArtifactType> artifactTypesCollection = GetCorrectPathToSelectItem(parentArtifactType, childArtifactType);
            ApplyFiltersWhenOperationWithRootLanguages(parentArtifactType);
            ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.RefreshCollectionAfterAddElement<Cake.Engine.ArtifactType>(_dataStore, _dataStore.Engine.ArtifactTypes.ObservableCollection, artifactTypesCollection, childArtifactType, DatagridResources.ArtifactTypeNumberLabel);
        }

        /// <summary>
        /// Saves node state, reapplies the root-only filter, restores the state with the given type
        /// selected, then selects its tree item.
        /// </summary>
        private void ApplyFiltersWhenOperationWithRootLanguages(Cake.Engine.ArtifactType selectLanguageWhenRestoreTree)
        {
            DatagridWPFExtensions.CreateSaveStructureForTree(ref nodeStates);
            ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.SaveTreeState(ref nodeStates);
            ApplyFilterRootInArtifactTypesView();
            ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.RestoreTreeState(selectLanguageWhenRestoreTree, nodeStates);
            ArtifactTypesHierarchyControl.ArtifactsHierarchyWPF.SetSelectedTreeViewItemWhenKnowTheSelectedTreeViewItemIsGenerate(selectLanguageWhenRestoreTree);
        }
       
        /// <summary>
        /// Returns the child's breadcrumb, or null if either argument is null; the parent is used
        /// only in that null check.
        /// </summary>
        private List<Cake.Engine.ArtifactType> GetCorrectPathToSelectItem(Cake.Engine.ArtifactType parent, Cake.Engine.ArtifactType child)
        {
            List<Cake.Engine.ArtifactType> artifactTypesCollection = null;
            if (parent != null && child != null)
            {
                artifactTypesCollection = child.GetBreadCrumb();
            }

            return artifactTypesCollection;
        }

    }
}
