/*
 * A user control that shows artifact types in a WPF TreeView and works in one of two modes.
 * Init(dataStore, selector) sets up selection mode, where the context menu offers checkbox
 * commands that act on the last selected ArtifactType and where checked items are read back from
 * the DataStore engine. CM_InitForCM sets up the comparison mode instead: it wires the Loaded and
 * Expanded handlers that colour tree items, leaves only the view-differences menu item, and sets
 * the item template. Data then arrives through CM_LoadData, whose collection view receives a
 * root-only filter that also refreshes the counter label. ChangeTemplateForFiltering swaps
 * templates and reapplies that filter.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.CM.Generic;
using Cake.Engine;
using Cake.Utilities;
using Cake.Utilities.CM;
using KnowledgeManager.PL.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Cake.DomainReuser.Configuration.Configuration.ArtifactTypes
{
    public partial class ArtifactTypesHierarchy : UserControl, IComponentConnector, IStyleConnector, CM_ICakeElementUserControl
    {
        #region Privates

        private DataStore MyDataStore;

        /// <summary>
        /// Set by Init. When true, the checkbox and refresh items of the context menu are shown;
        /// when false, the whole menu is shown instead.
        /// </summary>
        private bool selector;

        /// <summary>
        /// This is the last ArtifactType selected in the tree, and every checkbox menu handler acts
        /// on it. It stays null until the first such selection, and it keeps its old value when a
        /// non-ArtifactType item is selected.
        /// </summary>
        private Cake.Engine.ArtifactType selectedArtifactType;

        private int _artifactTypesHierarchyCounter;

        /// <summary>
        /// Stored by CM_SetAdditionalInfo; nothing else in this class reads it.
        /// </summary>
        private CAKEEngine _engineForItemsCount;

        /// <summary>
        /// The view returned by LoadDatasInTree; ApplyFiltersInRootForCM installs its filter on
        /// this view.
        /// </summary>
        private ICollectionView _view;

        /// <summary>
        /// Set by ChangeTemplateForFiltering. SetCount only changes the counter while this is true.
        /// </summary>
        private bool _filterEnabled;

        #endregion Privates

        #region Propreties

        public int ArtifactTypesHierarchyCounter
        {
            get
            {
                return _artifactTypesHierarchyCounter;
            }

            set
            {
                // Setting the counter also rewrites the label text, so any assignment updates the
                // UI. Because of this it has to run on the control's dispatcher thread.
                _artifactTypesHierarchyCounter = value;
                ArtifactTypesHierarchyNumberLabel.Text = _artifactTypesHierarchyCounter.ToCounterFormattedLabel();
            }
        }

        #endregion Propreties

        #region Metodos

        /// <summary>
        /// Refresh all grid - Button Event
        /// </summary>
        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            // The field may have no subscriber, so it is checked before being invoked.
            if (RefreshMenuItemClicked != null)
            {
                RefreshMenuItemClicked(sender, EventArgs.Empty);
            }
        }

        public ArtifactTypesHierarchy()
        {
            InitializeComponent();
        }

        public bool Init(DataStore dataStore, bool selector)
        {
            bool successful = false;
            // selector must be stored before ContextMenuForArtifactTypeSelector runs, because that
            // method reads it.
            this.selector = selector;

            ContextMenuForArtifactTypeSelector();

            MyDataStore = dataStore;

            // Returns false for a null dataStore, but by then the context menu has already been
            // configured.
            successful = (MyDataStore != null);

            return successful;
        }

        #region Public Events

        /// <summary>
        /// This is a public delegate field, not an event, so outside code can both assign it and
        /// invoke it.
        /// </summary>
        public EventHandler RefreshMenuItemClicked;

        #endregion Public Events

        #region WPF Events

        private void ArtifactsHierarchyWPF_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // A selection that is not an ArtifactType is ignored, so selectedArtifactType
                // keeps pointing at the previous artifact type.
                if ((e.NewValue != null) && (e.NewValue is Cake.Engine.ArtifactType))
                {
                    selectedArtifactType = (Cake.Engine.ArtifactType)e.NewValue;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        private void ArtifactsHierarchyWPF_PreviewMouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Walks up the visual tree from the clicked element to its TreeViewItem. Focusing that
            // item makes it selected, which updates selectedArtifactType through
            // SelectedItemChanged, so the context menu acts on the item that was right-clicked.
            // Marking the event handled stops the tree from processing the click any further.
            TreeViewItem treeViewItem = (e.OriginalSource as DependencyObject).VisualUpwardSearch();

            if (treeViewItem != null)
            {
                treeViewItem.Focus();
                e.Handled = true;
            }
        }

        private void ArtifactsHierarchyWPF_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            bool isContextMenuActive = (this.ArtifactsHierarchyWPF.Items != null) && (this.ArtifactsHierarchyWPF.Items.Count > 0);

            bool itemIsSelected = isContextMenuActive && this.ArtifactsHierarchyWPF.SelectedItem != null;
        }

        /// <summary>
        /// CheckBox Checked
        /// </summary>
        private void ArtifactTypesHierarchy_CheckBox(object sender, RoutedEventArgs e)
        {
            // sender is the checkbox that raised the event; the extension applies the click to the
            // ArtifactType tree element.
            sender.ClickInTree_CheckBox<Cake.Engine.ArtifactType>();
        }

        private void ContextMenuForArtifactTypeSelector()
        {
            // Selection mode makes the checkbox commands and Refresh visible; any other mode shows
            // the whole ArtifactTypesContextMenu.
            if (selector)
            {
                ArtifactType_CheckedCheckbox.Visibility = Visibility.Visible;
                ArtifactType_UncheckedCheckbox.Visibility = Visibility.Visible;
                CheckBoxOptionsSeparator.Visibility = Visibility.Visible;
                CheckTermAndFirstLevelChildren.Visibility = Visibility.Visible;
                CheckedTermAndChildrenCheckbox.Visibility = Visibility.Visible;
                BasicOptionsSeparator.Visibility = Visibility.Visible;
                Refresh.Visibility = Visibility.Visible;
            }
            else
            {
                ArtifactTypesContextMenu.Visibility = Visibility.Visible;
            }
        }

        private void SetVisibilityAsCollapsedForEveryItem()
        {
            if (ArtifactsHierarchyWPF.ContextMenu != null)
            {
                ArtifactsHierarchyWPF.ContextMenu.SetVisibilityAsCollapsedForEveryItem();
            }
        }

        /// <summary>
        /// Checked_Click
        /// </summary>
        private void CheckedClusterCheckbox_Click(object sender, RoutedEventArgs e)
        {
            // Right-clicking an item selects it first, so this and the three handlers below work
            // on the right-clicked artifact type.
            selectedArtifactType.CheckedClick_CheckBox<Cake.Engine.ArtifactType>();
        }

        private void UncheckedClusterCheckbox_Click(object sender, RoutedEventArgs e)
        {
            selectedArtifactType.UncheckedClick_CheckBox<Cake.Engine.ArtifactType>();
        }

        private void CheckedTermAndChildrenCheckbox_Click(object sender, RoutedEventArgs e)
        {
            selectedArtifactType.CheckedTermAndChildrenCheckbox_Click<Cake.Engine.ArtifactType>();
        }

        private void CheckTermAndFirstLevelChildren_Click(object sender, RoutedEventArgs e)
        {
            selectedArtifactType.CheckTermAndFirstLevelChildren_Click<Cake.Engine.ArtifactType>();
        }

        public HashSet<Cake.Engine.ArtifactType> getSelectedArtifactTypes()
        {
            // Needs Init to have been called with a non-null DataStore. The checked state is read
            // from the engine's ArtifactTypes collection, not from the tree's visual items.
            return MyDataStore.Engine.ArtifactTypes.GetSelectedCakeElementsForCheckBox<Cake.Engine.ArtifactType>();
        }

        public void ClearPropertiesCheckboxAllArtifactTypes()
        {
            MyDataStore.Engine.ArtifactTypes.ClearPropertiesCheckboxInDataGrid<Cake.Engine.ArtifactType>();
        }

        private void ArtifactsHierarchyWPF_Loaded(object sender, RoutedEventArgs e)
        {
            if (ArtifactsHierarchyWPF.Items != null)
            {
                DependencyObject lastItemContainer = null;
                foreach (Cake.Engine.ArtifactType artifactType in ArtifactsHierarchyWPF.Items)
                {
                    // ContainerFromItem returns null for an item whose container has not been
                    // generated yet, and such items are skipped here.
                    lastItemContainer = ArtifactsHierarchyWPF.ItemContainerGenerator.ContainerFromItem(artifactType);
                    if (lastItemContainer != null && lastItemContainer is TreeViewItem)
                    {
                        CM_Diff_GenericWindow.WPFTreeView_LoadingColor((TreeViewItem)lastItemContainer);
                    }
                }
            }
        }

        private void ArtifactsHierarchyWPF_Expanded(object sender, RoutedEventArgs args)
        {
            if (args.OriginalSource != null && args.OriginalSource is TreeViewItem)
            {
                TreeViewItem parentTreeViewItem = args.OriginalSource as TreeViewItem;
                if (parentTreeViewItem != null)
                {
                    // Child containers do not exist yet when Expanded fires, so colouring waits
                    // until the generator reports ContainersGenerated.
                    parentTreeViewItem.ItemContainerGenerator.StatusChanged +=
                        (object o, EventArgs e) => {
                            if ((parentTreeViewItem.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                            && parentTreeViewItem.Items != null && parentTreeViewItem.Items.Count > 0)
                            {
                                TreeViewItem lastItemContainer;
                                foreach (var item in parentTreeViewItem.Items)
                                {
                                    lastItemContainer = (TreeViewItem)parentTreeViewItem.ItemContainerGenerator.ContainerFromItem(item);
                                    if (lastItemContainer != null)
                                    {
                                        CM_Diff_GenericWindow.WPFTreeView_LoadingColor(lastItemContainer);
                                    }
                                }
                            }
                        };
                }
            }
        }

        private void ContextMenuForCM()
        {
            if (ArtifactsHierarchyWPF.ContextMenu != null)
            {
                // In comparison mode every menu item is collapsed first, so View Differences ends
                // up as the only visible entry.
                ArtifactsHierarchyWPF.ContextMenu.SetVisibilityAsCollapsedForEveryItem();
            }
            CM_ViewDifferencesMenuItem.Visibility = Visibility.Visible;
        }

        #endregion WPF Events

        #endregion Metodos

        #region CM_ICakeElementUserControl

        #region Events

        public event EventHandler CM_CakeElementChanged;

        public event CM_ICakeElementUserControl.DiffEventHandler CM_ViewDiffDetails;

        #endregion Events

        #region Properties

        /// <summary>
        /// The control has no grid, so both grid properties return null; its only view is the tree
        /// exposed by WPFTreeView.
        /// </summary>
        public DevExpress.Xpf.Grid.GridControl DevExpressGridControl
        {
            get
            {
                return null;
            }
        }

        public DevExpress.Xpf.Grid.GridControl[] AdditionalDevExpressGridControls
        {
            get
            {
                return null;
            }
        }

        public System.Windows.Controls.DataGrid WPFDataGrid
        {
            get
            {
                return null;
            }
        }

        public System.Windows.Controls.TreeView WPFTreeView
        {
            get
            {
                return this.ArtifactsHierarchyWPF;
            }
        }

        #endregion Properties

        #region Methods

        public void CM_SetAdditionalInfo(CAKEEngine engineForItemsCount)
        {
            this._engineForItemsCount = engineForItemsCount;
        }

        public bool CM_InitForCM(string groupboxHeader)
        {
            bool success = false;

            this.ArtifactsHierarchyWPF.Loaded += new System.Windows.RoutedEventHandler(ArtifactsHierarchyWPF_Loaded);
            // Registering on the tree catches ExpandedEvent as it bubbles up from a TreeViewItem
            // at any depth, not only from root items.
            this.ArtifactsHierarchyWPF.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(ArtifactsHierarchyWPF_Expanded));
            this.ContextMenuForCM();

            HierarchicalDataTemplate hdt = (HierarchicalDataTemplate)this.ArtifactsHierarchyWPF.FindResource("HierachicalDataTemplateView");
            if (hdt != null)
            {
                this.ArtifactsHierarchyWPF.ItemTemplate = hdt;
            }

            this.CM_ChangeGroupboxHeader(groupboxHeader);

            // The method never reports failure; it always returns true.
            success = true;
            return success;
        }

        public ICollectionView CM_LoadData(ObservableCollection<CMElement> data)
        {
            // The returned view gets the root-only filter straight away, which also sets the
            // counter.
            _view = ArtifactsHierarchyWPF.LoadDatasInTree<CMElement>(data, "Name");

            ApplyFiltersInRootForCM();

            return _view;
        }

        public void CM_SetFirstRowAsSelected()
        {
        }

        public void CM_ChangeGroupboxHeader(string newGroupboxHeader)
        {
            // A null, empty or whitespace header leaves the existing group box header unchanged.
            if (!string.IsNullOrWhiteSpace(newGroupboxHeader))
            {
                this.artifactTypesGroupBox.Header = newGroupboxHeader;
            }
        }

        public bool NeedsAdditionalFiltering
        {
            get
            {
                return true;
            }
        }

        public bool ElementIsValid(CAKEElement element)
        {
            bool isValid = false;

            if (element != null && element is Cake.Engine.ArtifactType)
            {
                // Only an artifact type whose GenericType_Simple compares equal to itself is
                // valid. This is the same root test the collection filter applies.
                isValid = ((Cake.Engine.ArtifactType)element).GenericType_Simple == element;
            }
            return isValid;
        }

        public bool NeedsChangingTemplateForFiltering
        {
            get
            {
                return true;
            }
        }

        private void ApplyFiltersInRootForCM()
        {
            if (_view != null)
            {
                int count = 0;
                // count is captured by the predicate and increments for every ArtifactType the
                // predicate checks, including those that fail the root test. For example, 5
                // artifact types of which 2 are roots show 5, not 2. The counter takes whatever
                // count holds when the Filter assignment returns. Later runs of the predicate keep
                // incrementing count but do not update the label.
                _view.Filter =
                    delegate (object obj)
                    {
                        Cake.Engine.ArtifactType artifactType = obj as Cake.Engine.ArtifactType;

                        if (artifactType != null)
                        {
                            ++count;
                            return (artifactType.GenericType_Simple == artifactType);
                        }
                        else
                            return false;

                    };
                this.ArtifactTypesHierarchyCounter = count;
            }
        }

        public void ChangeTemplateForFiltering(bool filterEnabled)
        {
            // Saving the tree's state happens only on enabling, before the template swap.
            // Disabling just restores the hierarchical template. In both cases the filter is
            // reapplied afterwards, which also resets the counter.
            this._filterEnabled = filterEnabled;

            if (_filterEnabled)
            {
                Dictionary<string, bool> saveTreeViewChanges = null;
                ArtifactsHierarchyWPF.CreateSaveStructureForTree(ref saveTreeViewChanges);
                ArtifactsHierarchyWPF.SaveTreeState(ref saveTreeViewChanges);

                this.ArtifactsHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.ArtifactsHierarchyWPF.FindResource("FilteringDataTemplateTreeView");
            }
            else
            {
                this.ArtifactsHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.ArtifactsHierarchyWPF.FindResource("HierachicalDataTemplateView");
            }
            ApplyFiltersInRootForCM();
        }

        public void SetCount(int count)
        {
            // While filtering is off, the counter keeps the value set by ApplyFiltersInRootForCM.
            if (_filterEnabled)
            {
                ArtifactTypesHierarchyCounter = count;
            }
        }

        #endregion Methods

        #region WPF Events

        private void CM_ViewDifferencesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The subscriber receives this control as the sender and null as the diff arguments.
            if (CM_ViewDiffDetails != null)
            {
                CM_ViewDiffDetails(this, null);
            }
        }

        #endregion WPF Events

        #endregion CM_ICakeElementUserControl
    }
}
