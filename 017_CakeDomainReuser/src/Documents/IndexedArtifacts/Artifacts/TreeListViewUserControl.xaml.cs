/*
 * Shows a tree of RSHPKEComposite nodes and turns selection, right-clicks and search into property
 * events, context-menu actions and modal windows. Init must run first: it stores the data store,
 * the two artifacts and the add-to-domain flag, and binds the caller's collection as the tree's
 * items source. Selecting a node raises ShowKePropertiesNeeded or ClearPropertiesNeeded. Each
 * context-menu opening re-checks the selected node to pick which menu items to show. Search hands
 * the items source and ViewInHierarchy to a search window, and ViewInHierarchy then expands the
 * tree level by level, waiting on each ItemContainerGenerator. Dispose disposes the data store
 * only if the engine overload of Init created it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using KnowledgeManager.PL.Extensions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactContentViewerSearch;
using Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using Core.Logging;
using KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttrValue;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts
{
    /// <summary>
    /// Interaction logic for TreeListViewUserControl.xaml
    /// </summary>
    public partial class TreeListViewUserControl : UserControl, IDisposable
    {
        /// <summary>
        /// Raised from the context menu; the event args carry the selected node's EngineRSHP, and
        /// sender is the clicked menu item rather than this control.
        /// </summary>
        public delegate void AddRshpToDomainEventHandler(object sender, AddRshpToDomainSelectedEventArgs args);

        /// <summary>
        /// Receives the selected node's KE, and only when that KE's runtime type is exactly
        /// Artifact.
        /// </summary>
        public delegate void ShowKePropertiesEventHandler(KE ke);

        public event AddRshpToDomainEventHandler AddRshpToDomainSelected;

        public event ShowKePropertiesEventHandler ShowKePropertiesNeeded;

        /// <summary>
        /// Raised for every other selection, including no selection and KEs whose type derives from
        /// Artifact.
        /// </summary>
        public event EventHandler ClearPropertiesNeeded;

        /// <summary>
        /// Set to true only by the engine overload of Init; Dispose disposes the data store only
        /// when this is true, so a store passed in from outside stays with its owner.
        /// </summary>
        private bool createdByMe;

        private DataStore dataStore;

        /// <summary>
        /// Gates the add-to-domain context menu item; the engine overload of Init always passes
        /// false.
        /// </summary>
        private bool showAddRelationshipToDomainArtifact;

        /// <summary>
        /// Kept only so GetInitParameters can return it.
        /// </summary>
        private Artifact parentArtifact;

        /// <summary>
        /// Passed to ArtifactViewerWindow.Init as the context artifact when a sub-artifact or
        /// referenced artifact is opened.
        /// </summary>
        private Artifact currentArtifact;

        /// <summary>
        /// Stored so Dispose can pass the same delegate instance to RemoveHandler; a new delegate
        /// instance would not match and the handler would stay attached.
        /// </summary>
        private RoutedEventHandler treeviewItemexpandedEventHandler;

        public TreeListViewUserControl()
        {
            InitializeComponent();

            treeviewItemexpandedEventHandler = new RoutedEventHandler(TreeViewItemExpanded);

            // Expanded is a bubbling routed event, so this one handler on the tree receives
            // expansions of nested items at any depth.
            treeViewList.AddHandler(TreeViewItem.ExpandedEvent, treeviewItemexpandedEventHandler);
        }

        /// <summary>
        /// Builds a private DataStore from the engine and the current time, marks it as owned by
        /// this control, and disables the add-to-domain item before running the full Init.
        /// </summary>
        public void Init(CAKEEngine engine, Artifact parentArtifact, Artifact currentArtifact, ObservableCollection<RSHPKEComposite> inputSource)
        {
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            this.createdByMe = true;
            this.Init(dataStore, parentArtifact, currentArtifact, inputSource, false);
        }

        /// <summary>
        /// Nothing is copied or checked here: the tree binds directly to the caller's collection,
        /// so later changes to it show in the tree, and null arguments are stored as given.
        /// </summary>
        public void Init(DataStore dataStore, Artifact parentArtifact, Artifact currentArtifact, ObservableCollection<RSHPKEComposite> inputSource,
            bool showAddRelationshipToDomainArtifact)
        {
            this.dataStore = dataStore;

            this.treeViewList.ItemsSource = inputSource;

            this.parentArtifact = parentArtifact;
            this.currentArtifact = currentArtifact;
            this.showAddRelationshipToDomainArtifact = showAddRelationshipToDomainArtifact;
        }

        /// <summary>
        /// Shows a wait cursor while the child containers of a freshly expanded item are still
        /// being generated. If they already exist, no cursor change happens.
        /// </summary>
        private void TreeViewItemExpanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem sourceItem = e.OriginalSource as TreeViewItem;

            if (sourceItem != null &&
                sourceItem.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                //Waits until the child items are processed and 
                //displayed in tree view
                EventHandler itemsGenerated = null;

                // for debugging purpose
                DateTime start = DateTime.Now;

                // Detaches itself once generation completes so it runs only once. The cursor reset
                // is queued at DataBind priority, so pending Normal-priority dispatcher work runs
                // before it.
                itemsGenerated = delegate (object o, EventArgs args)
                {
                    if ((o as ItemContainerGenerator).Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        ((ItemContainerGenerator)o).StatusChanged -= itemsGenerated;

                        sourceItem.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind, new System.Threading.ThreadStart(delegate ()
                        {
                            SetBusyState(false);
                        }
                            ));
                    }
                };

                sourceItem.ItemContainerGenerator.StatusChanged += itemsGenerated;

                // The wait cursor is set only when there are children to generate.
                if (sourceItem.HasItems)
                {
                    SetBusyState(true);
                }
            }

            // Handled stops the Expanded event from bubbling past the tree to enclosing elements.
            e.Handled = true;
        }

        /// <summary>
        /// Right-clicking selects the clicked item, so the context menu and
        /// GetSelectedRshpKeComposite act on it. Marking the event handled stops it from bubbling
        /// to ancestor TreeViewItems, which would otherwise select themselves instead.
        /// </summary>
        private void TreeViewItem_MouseRightButtonDown(object sender, MouseEventArgs e)
        {
            TreeViewItem treeViewItem = sender as TreeViewItem;

            if (treeViewItem != null)
            {
                treeViewItem.IsSelected = true;

                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or when the selected item is not an
        /// RSHPKEComposite.
        /// </summary>
        private RSHPKEComposite GetSelectedRshpKeComposite()
        {
            RSHPKEComposite currentSelectedRSHP = null;

            if (treeViewList.SelectedItem != null)
            {
                currentSelectedRSHP = treeViewList.SelectedItem as RSHPKEComposite;
            }

            return currentSelectedRSHP;
        }

        /// <summary>
        /// Does nothing on an empty tree. Otherwise it passes a one-element path holding the first
        /// root item to the SetSelectedTreeViewItem extension and expands the container it returns,
        /// if there is one.
        /// </summary>
        internal void SetSelectedRootNodeAndExpand()
        {
            if (treeViewList.Items?.Count > 0)
            {
                List<RSHPKEComposite> pathToSlot = new List<RSHPKEComposite>(1);

                pathToSlot.Add((RSHPKEComposite)treeViewList.Items[0]);

                TreeViewItem item = treeViewList.SetSelectedTreeViewItem<RSHPKEComposite>(pathToSlot, pathToSlot[0], null, null);

                if (item != null)
                {
                    item.IsExpanded = true;
                }
            }
        }

        private void treeViewList_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            RSHPKEComposite currentSelectedRSHP = GetSelectedRshpKeComposite();

            // The check compares exact types, so a KE whose type derives from Artifact takes the
            // clear branch.
            if (currentSelectedRSHP?.EngineKE != null && currentSelectedRSHP.EngineKE.GetType() == typeof(Artifact))
            {
                ShowKePropertiesNeeded?.Invoke(currentSelectedRSHP.EngineKE as Artifact);
            }
            else
            {
                ClearPropertiesNeeded?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <param name="busy">true to enable busy state; otherwise, false.</param>
        private static void SetBusyState(bool busy)
        {
            // Mouse.OverrideCursor applies to the whole application; null restores each element's
            // own cursor.
            Mouse.OverrideCursor = busy ? Cursors.Wait : null;
        }

        /// <summary>
        /// Only the Return key starts a search, and the box is cleared afterwards.
        /// </summary>
        private void SearchTextBox_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                this.SearchInDataGrid(this.SearchTextBox.Text);
                this.SearchTextBox.Text = string.Empty;
            }
        }

        private void searchFilter_Click(object sender, RoutedEventArgs e)
        {
            this.SearchInDataGrid(this.SearchTextBox.Text);
            this.SearchTextBox.Text = string.Empty;
        }

        /// <summary>
        /// The finally block resets the cursor even if creating or initialising the window throws.
        /// ViewInHierarchy is passed as a callback so the search window can navigate this tree. If
        /// the items source is not an ObservableCollection, the cast passes null.
        /// </summary>
        private void SearchInDataGrid(string text)
        {
            try
            {
                this.Cursor = Cursors.Wait;

                // For now, the search is performed via Window.

                ArtifactContentViewerSearchWindow _searchWindow = new ArtifactContentViewerSearchWindow();
                _searchWindow.Owner = Window.GetWindow(this);
                _searchWindow.Init(this.dataStore, this.treeViewList.ItemsSource as ObservableCollection<RSHPKEComposite>, text, this.ViewInHierarchy);

                this.Cursor = null;

                _searchWindow.ShowDialog();

                this.Cursor = null;
            }
            finally
            {
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Both items start collapsed on every opening, so stale visibility from the previous node
        /// never carries over.
        /// </summary>
        private void treeViewList_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            try
            {
                this.addRshpToDomainContextMenu.Visibility = Visibility.Collapsed;
                this.openArtifactInNewWindowContextMenu.Visibility = Visibility.Collapsed;

                RSHPKEComposite currentSelectedRSHP = this.GetSelectedRshpKeComposite();
                
                if (currentSelectedRSHP != null)
                {
                    // Relationship nodes are checked first; a node with both EngineRSHP and
                    // EngineKE is treated only as a relationship.
                    if (currentSelectedRSHP.EngineRSHP != null)
                    {
                        // The add-to-domain item appears only when the flag is set and the
                        // relationship's artifact exists and is not the engine's domain artifact.
                        if (this.showAddRelationshipToDomainArtifact &&
                            currentSelectedRSHP.EngineRSHP.Artifact != null &&
                            currentSelectedRSHP.EngineRSHP.Artifact != currentSelectedRSHP.EngineRSHP.Engine.DomainArtifact)
                        {
                            this.addRshpToDomainContextMenu.Visibility = Visibility.Visible;
                        }
                    }
                    else if (currentSelectedRSHP.EngineKE != null)
                    {
                        // The open-in-new-window item appears for sub-artifacts or by-reference
                        // artifacts, unless the node's scope artifact is the KE itself or the
                        // artifact it refers to.
                        if ((currentSelectedRSHP.IsSubArtifact || currentSelectedRSHP.IsArtifactByRef) &&
                            currentSelectedRSHP.ScopeArtifact != currentSelectedRSHP.EngineKE &&
                            currentSelectedRSHP.ScopeArtifact != currentSelectedRSHP.EngineKE.ArtifactAsReference)
                            this.openArtifactInNewWindowContextMenu.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Property p = currentSelectedRSHP.EngineProperty;
                    }
                }
            }
            catch (Exception ex)
            {
                // After a logged exception, the Handled calculation still runs with whatever
                // visibility had been set so far.
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }

            // Handled suppresses the menu when both items stay hidden, so an empty context menu
            // never opens.
            e.Handled = this.addRshpToDomainContextMenu.Visibility == Visibility.Collapsed &&
                this.openArtifactInNewWindowContextMenu.Visibility == Visibility.Collapsed;
        }

        /// <summary>
        /// The click is handled and the event is raised only when the selected node is a
        /// relationship.
        /// </summary>
        private void AddRshpToDomainContextMenu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RSHPKEComposite currentSelectedRSHP = this.GetSelectedRshpKeComposite();
                if (currentSelectedRSHP != null &&
                    currentSelectedRSHP.EngineRSHP != null)
                {
                    e.Handled = true;

                    this.AddRshpToDomainSelected?.Invoke(sender, new AddRshpToDomainSelectedEventArgs(currentSelectedRSHP.EngineRSHP));
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
        }

        private void OpenArtifactInNewWindow_Click(object sender, RoutedEventArgs e)
        {
            RSHPKEComposite currentSelectedRSHP = GetSelectedRshpKeComposite();
            if (currentSelectedRSHP != null &&
                (currentSelectedRSHP.IsArtifactByRef || currentSelectedRSHP.IsSubArtifact))
            {
                ArtifactViewerWindow viewArtifactWindow = null;
                try
                {
                    viewArtifactWindow = new ArtifactViewerWindow();
                    viewArtifactWindow.Owner = Window.GetWindow(this);
                    Artifact _artifactToLoad = null;
                    // A by-reference node opens the artifact it points to; a sub-artifact node
                    // opens its own KE cast to Artifact.
                    if (currentSelectedRSHP.IsArtifactByRef)
                    {
                        _artifactToLoad = currentSelectedRSHP.EngineKE.ArtifactAsReference;
                    }
                    else
                    {
                        _artifactToLoad = currentSelectedRSHP.EngineKE as Artifact;
                    }

                    // The fourth argument is true when the artifact to load is in the Deleted
                    // state.
                    viewArtifactWindow.Init(this.dataStore, currentArtifact, _artifactToLoad, _artifactToLoad.State == CAKEElementState.Deleted, null);

                    // Exceptions from creating or showing the window are logged, and the finally
                    // block disposes the window whether or not one was thrown.
                    viewArtifactWindow.ShowDialog(); // modal; if modeless, make sure no changes are possible (e.g. property/value)
                }
                catch (Exception ex)
                {
                    CoreLog.GetInstance().WriteException(ex);
                }
                finally
                {
                    viewArtifactWindow?.Dispose();
                    viewArtifactWindow = null;
                }
            }
        }

        /// <summary>
        /// Acts only on property nodes, and opens the metaproperties window only when the helper
        /// returns a list rather than null.
        /// </summary>
        private void OpenPropertyContextMenu_Click(object sender, RoutedEventArgs e)
        {
            RSHPKEComposite currentSelectedRSHP = GetSelectedRshpKeComposite();

            if (currentSelectedRSHP?.EngineProperty != null)
            {
                List<SlotRestrictionSetup_MetapropertyInfo> slotRestrictionSetup_Metaproperty = SlotRestrictionSetup_MetapropertyInfo.GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(currentSelectedRSHP.EngineProperty);

                if (slotRestrictionSetup_Metaproperty != null)
                {                    
                    MetapropertiesAttributeValueWindow mp = new MetapropertiesAttributeValueWindow();

                    mp.Owner = Window.GetWindow(this);

                    mp.Init(this.dataStore, slotRestrictionSetup_Metaproperty, false, null, false);

                    mp.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Locate element in treeview and expand parents if not visible
        /// </summary>
        private bool ViewInHierarchy(RSHPKEComposite nodeToSelect)
        {
            // The tree's own generator holds containers only for root items, so a nested node
            // returns null here and goes through the path walk instead.
            TreeViewItem tvi = this.treeViewList.ItemContainerGenerator.ContainerFromItem(nodeToSelect) as TreeViewItem;

            if (tvi != null)
            {
                tvi.BringIntoView();
                tvi.Focus();
                tvi.IsSelected = true;
            }
            else
            {
                // Builds a path ordered from the root down by following Parent: for a node C with
                // parent B whose parent A is a root, the path becomes [A, B, C].
                List<RSHPKEComposite> pathToSlot = new List<RSHPKEComposite>();
                pathToSlot.Add(nodeToSelect);

                // find parent
                RSHPKEComposite parentRSHPKE = nodeToSelect;
                while ((parentRSHPKE = parentRSHPKE.Parent) != null)
                {
                    pathToSlot.Insert(0, parentRSHPKE);
                }

                this.EnsureVisible(this.treeViewList, pathToSlot, 0, nodeToSelect);
            }

            // Returns true whether or not the node was found.
            return true;
        }

        /// <summary>
        /// Selects whatever GetTreeViewItem returns right away, which is usually only the first
        /// level; deeper levels are selected later by the work GetTreeViewItem queues on the
        /// dispatcher.
        /// </summary>
        private void EnsureVisible(TreeView container, List<RSHPKEComposite> pathToSlot, int pathIndex, RSHPKEComposite targetSlot)
        {
            TreeViewItem selectedTreeView = null;

            if (container != null)
            {
                selectedTreeView = this.GetTreeViewItem(container, pathToSlot, pathIndex, targetSlot);

                if (selectedTreeView != null)
                {
                    selectedTreeView.BringIntoView();
                    selectedTreeView.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Walks the path one level per call. It returns the container when the container's Header
        /// is the target. If the child containers are not generated yet, it waits for the generator
        /// and retries this step. Otherwise it finds the child for pathToSlot[pathIndex] and queues
        /// a step that selects and expands it and then recurses into it.
        /// </summary>
        private TreeViewItem GetTreeViewItem(ItemsControl container, List<RSHPKEComposite> pathToSlot, int pathIndex, RSHPKEComposite targetSlot)
        {
            TreeViewItem subContainer = null;
            bool r = false;

            // This bounds check ends the recursion. For the path [A, B, C], the queued steps
            // select and expand A, then B, then C, and the recursion into C stops here because
            // pathIndex has reached 3.
            if (container != null && pathIndex >= 0 && pathToSlot != null && pathIndex < pathToSlot.Count)
            {
                if (container is TreeViewItem)
                {
                    subContainer = (TreeViewItem)container;

                    // Header is compared by reference with the target data item.
                    if (subContainer.Header == targetSlot)
                    {
                        r = true;
                    }
                    else
                    {
                        subContainer = null;
                    }
                }

                if (!r)
                {
                    if (container.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        //Waits until the child items are processed and displayed in tree view
                        EventHandler eh = null;

                        // Returns null to the caller for now. Once the containers exist, the
                        // handler queues a retry of the same step and detaches itself.
                        eh = delegate (object sender, EventArgs e)
                        {
                            if (container.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                            {
                                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                    (Action)delegate ()
                                    {
                                        subContainer = this.GetTreeViewItem(container, pathToSlot, pathIndex, targetSlot);

                                        if (subContainer != null)
                                        {
                                            subContainer.BringIntoView();
                                            subContainer.IsSelected = true;
                                        }
                                    });

                                container.ItemContainerGenerator.StatusChanged -= eh;
                            }
                        };

                        container.ItemContainerGenerator.StatusChanged += eh;
                    }
                    else if (pathIndex < pathToSlot.Count)
                    {
                        subContainer = container.ItemContainerGenerator.ContainerFromItem(pathToSlot[pathIndex]) as TreeViewItem;

                        if (subContainer != null && pathIndex < pathToSlot.Count)
                        {
                            // The index is advanced before the step is queued, so the queued
                            // recursion looks for the next item in the path inside the child
                            // container.
                            pathIndex++;

                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                (Action)delegate ()
                                {
                                    subContainer.IsSelected = true;
                                    subContainer.IsExpanded = true;
                                    subContainer.BringIntoView();

                                    // The result of this queued recursion is not returned to any
                                    // caller; only its side effects of selecting and expanding
                                    // matter.
                                    subContainer = GetTreeViewItem(subContainer, pathToSlot, pathIndex, targetSlot);
                                });
                        }
                    }
                }
            }

            return subContainer;
        }

        /// <summary>
        /// Returns the values last given to Init, in the parameter order of the five-argument Init.
        /// The items source is read back from the tree and comes out null if it is not an
        /// ObservableCollection.
        /// </summary>
        public void GetInitParameters(out DataStore _dataStore, out Artifact _parentArtifact, out Artifact _currentArtifact, out ObservableCollection<RSHPKEComposite> _inputSource, 
            out bool _showAddRelationshipToDomainArtifact)
        {
            _dataStore = this.dataStore;
            _parentArtifact = this.parentArtifact;
            _currentArtifact = this.currentArtifact;
            _inputSource = this.treeViewList.ItemsSource as ObservableCollection<RSHPKEComposite>;
            _showAddRelationshipToDomainArtifact = this.showAddRelationshipToDomainArtifact;
        }

        /// <summary>
        /// Disposes the data store only when this control created it, then detaches the expansion
        /// handler, unbinds the items source and clears the fields.
        /// </summary>
        public void Dispose()
        {
            if (this.createdByMe)
            {
                this.dataStore?.Dispose(false, false);
            }

            this.dataStore = null;
            this.showAddRelationshipToDomainArtifact = false;
            this.parentArtifact = null;
            this.currentArtifact = null;
            if (this.treeviewItemexpandedEventHandler != null)
            {
                this.treeViewList.RemoveHandler(TreeViewItem.ExpandedEvent, treeviewItemexpandedEventHandler);
            }
            this.treeviewItemexpandedEventHandler = null;
            this.treeViewList.ItemsSource = null;
            this.treeViewList = null;
        }
    }
}
