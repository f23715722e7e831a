/*
 * Extension and helper methods connect WPF DataGrid, TreeView and ContextMenu controls to the
 * program's element collections. The LoadDatas methods wrap an ObservableCollection in a sorted
 * view from a CollectionViewSource, bind that view and return it so the caller can keep it. Grid
 * helpers read and change selection, copy rows and build count labels. Tree helpers save and
 * restore expansion by item text, expand nodes, and select an element by walking a path of items
 * level by level, either calling UpdateLayout or waiting on ItemContainerGenerator.StatusChanged
 * because tree containers are created lazily. The class holds only constants, so state such as the
 * saved node dictionary belongs to the caller.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics;
using System.Collections.ObjectModel;

namespace KnowledgeManager.PL.Extensions
{
    public static class DatagridWPFExtensions
    {
        #region CONSTANTS

        /// <summary>
        /// Public string constants for other code; being const, their values are compiled into
        /// every assembly that uses them, so changing one requires rebuilding those callers.
        /// </summary>
        public const string TotalOccurrences = "TotalOccurrences";
        public const string FilteringDataTemplateTreeView = "FilteringDataTemplateTreeView";
        public const string HierachicalDataTemplateView = "HierachicalDataTemplateView";
        public const string HierarchicalClassificationDataTemplateView = "HierachicalClassificationDataTemplateView";
        public const string CompositionDataTemplateView = "CompositionDataTemplateView";
        public const string CompositionClassificationDataTemplateView = "CompositionClassificationDataTemplateView";
        public const string AssymetricalDataTemplateView = "AssymetricalDataTemplateView";
        public const string FeatureModelDataTemplateView = "FeatureModelDataTemplateView";
        public const string AssymetricalClassificationDataTemplateView = "AssymetricalClassificationDataTemplateView";
        public const string HierachicalDataTemplateTreeView_TwoState = "HierachicalDataTemplateTreeView_TwoState";
        public const string CompositionDataTemplateView_TwoState = "CompositionDataTemplateView_TwoState";
        public const string AssymetricalDataTemplateView_TwoState = "AssymetricalDataTemplateView_TwoState";
        public const string MetadataDataTemplateView_TwoState = "MetadataDataTemplateView_TwoState";
        public const string FilteringDataTemplateTreeView_TwoState = "FilteringDataTemplateTreeView_TwoState";
        public const string FeatureModelDataTemplateView_TwoState = "FeatureModelDataTemplateView_TwoState";
        public const string HierachicalDataTemplateView_ThreeState = "HierachicalDataTemplateView_ThreeState";
        public const string HierachicalRshpDataTemplateView_ThreeState = "HierachicalRshpDataTemplateView_ThreeState";
        public const string CompositionDataTemplateView_ThreeState = "CompositionDataTemplateView_ThreeState";
        public const string MetadataDataTemplateView_ThreeState = "MetadataDataTemplateView_ThreeState";
        public const string AssymetricalDataTemplateView_ThreeState = "AssymetricalDataTemplateView_ThreeState";
        public const string FilteringDataTemplateTreeView_ThreeState = "FilteringDataTemplateTreeView_ThreeState";
        public const string FilteringRshpDataTemplateTreeView_ThreeState = "FilteringRshpDataTemplateTreeView_ThreeState";
        public const string HierachicalDataTemplateTreeView_ReportResults = "HierachicalDataTemplateTreeView_ReportResults";
        public const string CompositionDataTemplateTreeView_ReportResults = "CompositionDataTemplateTreeView_ReportResults";
        public const string AssymetricalDataTemplateTreeView_ReportResults = "AssymetricalDataTemplateTreeView_ReportResults";
        public const string FilteringDataTemplateTreeView_ReportResults = "FilteringDataTemplateTreeView_ReportResults";

        public const string HierachicalDataTemplateView_OnlyTermsWithModels = "HierachicalDataTemplateView_OnlyTermsWithModels";
        public const string CompositionDataTemplateView_OnlyTermsWithModels = "CompositionDataTemplateView_OnlyTermsWithModels";
        public const string AssymetricalDataTemplateView_OnlyTermsWithModels = "AssymetricalDataTemplateView_OnlyTermsWithModels";
        public const string FilteringDataTemplateTreeView_OnlyTermsWithModels = "FilteringDataTemplateTreeView_OnlyTermsWithModels";

        public const string HierachicalDataTemplateView_OnlyTermsWithMetas = "HierachicalDataTemplateView_OnlyTermsWithMetas";
        public const string CompositionDataTemplateView_OnlyTermsWithMetas = "CompositionDataTemplateView_OnlyTermsWithMetas";
        public const string AssymetricalDataTemplateView_OnlyTermsWithMetas = "AssymetricalDataTemplateView_OnlyTermsWithMetas";
        public const string FilteringDataTemplateTreeView_OnlyTermsWithMetas = "FilteringDataTemplateTreeView_OnlyTermsWithMetas";

        #endregion CONSTANTS

        #region DATAGRID METHODS

        /// <summary>
        /// Shows the wait cursor while SelectAll runs, and the finally block resets
        /// Mouse.OverrideCursor to null so the cursor returns to normal even if selection throws. A
        /// null grid does nothing and leaves the cursor untouched.
        /// </summary>
        public static void SelectedAllRows(this DataGrid datagrid)
        {
            if (datagrid != null)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    datagrid.SelectAll();
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
        }

        /// <summary>
        /// Null-safe wrapper around UnselectAll; a null grid is ignored.
        /// </summary>
        public static void UnSelectedRows(this DataGrid datagrid)
        {
            if (datagrid != null)
            {
                datagrid.UnselectAll();
            }
        }

        /// <summary>
        /// Selects every row that was not selected and deselects the ones that were: it snapshots
        /// the selection, selects all, then removes the snapshot. Example: rows A, B, C with B
        /// selected become A, B, C after SelectAll, then A and C once B is removed. Any exception
        /// is logged rather than rethrown, and the finally block always clears the wait cursor.
        /// </summary>
        public static void InvertSelection(this DataGrid datagrid)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                if (datagrid != null)
                {
                    // SelectedItems is the grid's live list, so it is copied item by item before
                    // SelectAll; otherwise SelectAll would overwrite it and there would be nothing
                    // left to remove.
                    IList selectedItems = datagrid.SelectedItems;
                    IList listTemporalSelectedItems = new List<object>();

                    if (selectedItems != null)
                    {
                        foreach (object item in selectedItems)
                        {
                            listTemporalSelectedItems.Add(item);
                        }
                    }

                    datagrid.SelectAll();

                    if (listTemporalSelectedItems != null)
                    {
                        foreach (object item in listTemporalSelectedItems)
                        {
                            // Removing an item from the live SelectedItems list deselects that
                            // row.
                            datagrid.SelectedItems.Remove(item);
                        }
                    }

                    if (listTemporalSelectedItems != null)
                    {
                        listTemporalSelectedItems.Clear();
                        listTemporalSelectedItems = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Copies the selected rows through the standard Copy command and does nothing when no row
        /// is selected. Execute is called with a null target, so the routed command goes to the
        /// element that has keyboard focus, and the grid copies only when focus is inside it.
        /// Clipboard failures surface as ExternalException, which COMException derives from, and
        /// are logged; other exceptions propagate.
        /// </summary>
        public static void CopyContentToClipboard(this DataGrid datagrid)
        {
            try
            {
                if (datagrid != null && datagrid.SelectedItems != null && datagrid.SelectedItems.Count > 0)
                {
                    // The mode stays IncludeHeader on the grid after this call, so later keyboard
                    // copies from the same grid also include headers.
                    datagrid.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
                    ApplicationCommands.Copy.Execute(datagrid.SelectedItems, null);
                }
            }
            catch (ExternalException ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Collapses every MenuItem and Separator in the menu so they take no space; items of any
        /// other type keep their visibility, and an empty or null menu is left alone.
        /// </summary>
        public static void SetVisibilityAsCollapsedForEveryItem(this ContextMenu contextMenu)
        {
            if (contextMenu != null && contextMenu.Items != null && contextMenu.Items.Count > 0)
            {
                foreach (var item in contextMenu.Items)
                {
                    if (item != null)
                    {
                        if (item is MenuItem)
                        {
                            ((MenuItem)item).Visibility = Visibility.Collapsed;
                        }
                        else if (item is Separator)
                        {
                            ((Separator)item).Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a view over the collection, binds the grid to it and returns it so the caller can
        /// sort, filter or refresh later. Returns null without touching the grid when either the
        /// grid or the collection is null.
        /// </summary>
        public static ICollectionView LoadDatasInDatagrid<T>(this DataGrid datagrid, ObservableCollection<T> observableCAKEElements, string sortDescription, ListSortDirection sortDirection = ListSortDirection.Ascending) where T : CMElement
        {
            ICollectionView cakeElementCollectionView = null;

            if (observableCAKEElements != null && datagrid != null)
            {
                var cakeElementCollection = new CollectionViewSource { Source = observableCAKEElements };
                cakeElementCollectionView = cakeElementCollection.View;

                if (cakeElementCollectionView != null)
                {
                    // ItemsSource is set before the sort is added; the view re-sorts itself when
                    // SortDescriptions changes, so the grid ends up showing the sorted order
                    // either way.
                    datagrid.ItemsSource = cakeElementCollectionView;

                    if (!string.IsNullOrWhiteSpace(sortDescription))
                    {
                        // sortDescription is a property name on the elements; a blank value keeps
                        // the collection's own order. Later changes to the ObservableCollection
                        // flow through the view to the grid.
                        cakeElementCollectionView.SortDescriptions.Add(new SortDescription(sortDescription, sortDirection));
                    }
                }
            }

            return cakeElementCollectionView;
        }

        /// <summary>
        /// Reports multi-selection as true only for Extended mode; the grid must not be null.
        /// </summary>
        public static bool GetMultiSelect(this DataGrid datagrid)
        {
            return (datagrid.SelectionMode == DataGridSelectionMode.Extended);
        }

        /// <summary>
        /// Switches between Extended and Single selection, assigning only when the mode differs so
        /// no needless property change is raised. The grid must not be null.
        /// </summary>
        public static void SetMultiSelect(this DataGrid datagrid, bool multiSelect)
        {
            if (multiSelect)
            {
                if (datagrid.SelectionMode != DataGridSelectionMode.Extended)
                {
                    datagrid.SelectionMode = DataGridSelectionMode.Extended;
                }
            }
            else
            {
                if (datagrid.SelectionMode != DataGridSelectionMode.Single)
                {
                    datagrid.SelectionMode = DataGridSelectionMode.Single;
                }
            }
        }

        /// <summary>
        /// Fills placeholder {0} of formatText with the grid's item count passed through
        /// ToCounterFormattedLabel, e.g. "{0} elements" with 3 rows. Items counts what the grid's
        /// view holds, so rows hidden by a filter are not counted. A null grid or a blank format
        /// gives an empty string.
        /// </summary>
        public static string RefreshNumberLabel(this DataGrid datagrid, string formatText)
        {
            string numberElements = string.Empty;

            if (datagrid != null && datagrid.Items != null && !string.IsNullOrWhiteSpace(formatText))
            {
                numberElements = string.Format(formatText, datagrid.Items.Count.ToCounterFormattedLabel());
            }

            return numberElements;
        }

        /// <summary>
        /// Selects the first row of a non-empty grid; an empty or null grid is left unchanged.
        /// </summary>
        public static void SetFirstRowAsSelected(this DataGrid datagrid)
        {
            if (datagrid != null && datagrid.Items != null && datagrid.Items.Count > 0)
            {
                datagrid.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Change the current selected element by a new one, and scroll
        /// </summary>
        /// <param name="datagrid"></param>
        /// <param name="selectedCakeElement"></param>
        public static void SetSelectedRow(this DataGrid datagrid, CAKEElement selectedCakeElement)
        {
            if (datagrid != null && selectedCakeElement != null)
            {
                datagrid.SelectedItem = selectedCakeElement;
                // This resolves to the parameterless extension below, which scrolls to
                // SelectedItem, so the selection must be set first.
                datagrid.ScrollIntoView();
            }
        }

        /// <summary>
        /// A C# instance method wins over an extension with a matching signature, so the
        /// one-argument call inside goes to DataGrid.ScrollIntoView(object), not back to this
        /// method. No selection means no scroll; the grid must not be null.
        /// </summary>
        public static void ScrollIntoView(this DataGrid datagrid)
        {
            if (datagrid.SelectedItem != null)
            {
                datagrid.ScrollIntoView(datagrid.SelectedItem);
            }
        }

        /// <summary>
        /// Selects and scrolls to a newly added element and returns the count label for the grid's
        /// current items through RefreshNumberLabel. When the store, grid or element is null it
        /// selects nothing and returns an empty string.
        /// </summary>
        public static string RefreshCollectionAfterAddElement<T>(this DataGrid datagrid, DataStore dataStore, ObservableCollection<T> observableCAKEElements, T newCakeElement, string formatText) where T : CAKEElement
        {
            string resultFormatText = string.Empty;

            if (dataStore != null && datagrid != null && newCakeElement != null)
            {
                SetSelectedRow(datagrid, newCakeElement);
                resultFormatText = datagrid.RefreshNumberLabel(formatText);
            }

            return resultFormatText;
        }

        /// <summary>
        /// Collects the selected items whose runtime type is exactly T; instances of subclasses of
        /// T are skipped because GetType is compared rather than using "is". Returns null when
        /// nothing is selected, but an empty list when rows are selected and none has type T
        /// exactly. Example: selecting two items of a subclass of T yields an empty list.
        /// </summary>
        public static List<T> GetSelectedCakeElementsFromDataGrid<T>(this DataGrid datagrid)
        {
            List<T> cakeElements = null;

            if (datagrid != null && datagrid.SelectedItems != null && datagrid.SelectedItems.Count > 0)
            {
                cakeElements = new List<T>();

                foreach (var item in datagrid.SelectedItems)
                {
                    if (item.GetType() == typeof(T))
                    {
                        cakeElements.Add((T)item);
                    }
                }
            }

            return cakeElements;
        }

        /// <summary>
        /// Same exact-type filter over all items in the grid's view, so rows hidden by a filter are
        /// not included; null for a null or empty grid.
        /// </summary>
        public static List<T> GeAllCakeElementsFromDataGrid<T>(this DataGrid datagrid)
        {
            List<T> cakeElements = null;

            if (datagrid != null && datagrid.Items != null && datagrid.Items.Count > 0)
            {
                cakeElements = new List<T>();

                foreach (var item in datagrid.Items)
                {
                    if (item.GetType() == typeof(T))
                    {
                        cakeElements.Add((T)item);
                    }
                }
            }

            return cakeElements;
        }

        /// <summary>
        /// Set form of the selection with the same exact-type filter; duplicates collapse according
        /// to the element type's equality. Null when nothing is selected.
        /// </summary>
        public static HashSet<T> GetSelectedCakeElementsFromDataGrid_AsHashSet<T>(this DataGrid datagrid) where T : CAKEElement
        {
            HashSet<T> cakeElements = null;

            if (datagrid != null && datagrid.SelectedItems != null && datagrid.SelectedItems.Count > 0)
            {
                cakeElements = new HashSet<T>();

                foreach (var item in datagrid.SelectedItems)
                {
                    if (item.GetType() == typeof(T))
                    {
                        cakeElements.Add((T)item);
                    }
                }
            }

            return cakeElements;
        }

        /// <summary>
        /// Returns SelectedItem when its runtime type is exactly T, otherwise default(T), which is
        /// null for reference types; a selected instance of a subclass also gives default(T).
        /// </summary>
        public static T GetSelectedCakeElementFromDataGrid<T>(this DataGrid datagrid)
        {
            T cakeElements = default(T);

            if (datagrid != null && datagrid.SelectedItem != null && datagrid.SelectedItem.GetType() == typeof(T))
            {
                cakeElements = (T)datagrid.SelectedItem;
            }

            return cakeElements;
        }

        /// <summary>
        /// Check if datagrid must display the column Library
        /// </summary>
        /// <param name="datagrid"></param>
        /// <returns></returns>
        public static bool MustDisplayLibraryColumn(this DataGrid datagrid)
        {
            bool mustDisplayLibraryColumn = false;

            if (datagrid != null && datagrid.Items != null && datagrid.Items.Count > 0)
            {
                // Stops at the first CAKEElement that comes from a library; items of other types
                // are ignored, and an empty grid gives false.
                foreach (var item in datagrid.Items)
                {
                    if (item is CAKEElement && ((CAKEElement)item).ComesFromLibrary)
                    {
                        mustDisplayLibraryColumn = true;
                        break;
                    }
                }
            }

            return mustDisplayLibraryColumn;
        }

        #endregion DATAGRID METHODS

        #region TREE VIEW METHODS

        /// <summary>
        /// Loads the tree from the collection through a new sorted view and returns that view, or
        /// null when the tree or the collection is null. When the first element's engine has
        /// logging enabled, the time spent building and attaching the view is written to the
        /// generic log.
        /// </summary>
        public static ICollectionView LoadDatasInTree<T>(this TreeView treeView, ObservableCollection<T> observableCAKEElements, string[] sortDescriptions, bool useAlphanumericComparer = false) where T : CAKEElement
        {
            Stopwatch stopwatch = null;
            bool isLogeable = false;
            ICollectionView cakeElementCollectionView = null;

            if (observableCAKEElements != null && treeView != null)
            {
                if (observableCAKEElements.Count > 0)
                {
                    // Timing depends on the first element's Engine.Log flag, so an empty
                    // collection is never timed.
                    isLogeable = observableCAKEElements.First().Engine.Log;
                    if (isLogeable)
                    {
                        stopwatch = new Stopwatch();
                        stopwatch.Start();
                    }
                }

                var cakeElementCollection = new CollectionViewSource { Source = observableCAKEElements };
                cakeElementCollectionView = cakeElementCollection.View;

                if (cakeElementCollectionView != null)
                {
                    if (sortDescriptions != null)
                    {
                        foreach (string sortDescription in sortDescriptions)
                        {
                            // Each property name becomes an ascending key, and earlier names take
                            // priority over later ones.
                            cakeElementCollectionView.SortDescriptions.Add(new SortDescription(sortDescription, ListSortDirection.Ascending));
                        }
                    }

                    // Assigning CustomSort on a ListCollectionView clears the SortDescriptions
                    // added above, so when the comparer is used it alone decides the order. If the
                    // view is not a ListCollectionView the cast throws, the exception is
                    // swallowed, and the property sorts stay in place.
                    if (useAlphanumericComparer)
                    {
                        try
                        {
                            ((ListCollectionView)cakeElementCollectionView).CustomSort = new AlphanumericComparerKE();
                        }
                        catch (Exception)
                        { }
                    }

                    // Detaching the old source first makes the tree drop its current items before
                    // the new view is attached.
                    if (treeView.ItemsSource != null)
                    {
                        treeView.ItemsSource = null;
                    }

                    treeView.ItemsSource = cakeElementCollectionView;
                }
            }

            // The elapsed time covers creating, sorting and attaching the view, not the later
            // layout that builds the tree's item containers.
            if (isLogeable && stopwatch != null)
            {
                stopwatch.Stop();
                GenericLog.GetInstance().WriteEntry(string.Format("Time taken to fill SCM View: {0}", stopwatch.Elapsed));
                stopwatch = null;
            }


            return cakeElementCollectionView;
        }
        /// <summary>
        /// Simpler overload for CMElement collections: one ascending sort key that is always added,
        /// with no timing and no custom comparer. Otherwise it loads the tree like the overload
        /// above and returns the view, or null when either argument is null.
        /// </summary>
        public static ICollectionView LoadDatasInTree<T>(this TreeView treeView, ObservableCollection<T> observableCAKEElements, string sortDescription) where T : CMElement
        {
            ICollectionView cakeElementCollectionView = null;

            if (observableCAKEElements != null && treeView != null)
            {
                var cakeElementCollection = new CollectionViewSource { Source = observableCAKEElements };
                cakeElementCollectionView = cakeElementCollection.View;

                if (cakeElementCollectionView != null)
                {
                    cakeElementCollectionView.SortDescriptions.Add(new SortDescription(sortDescription, ListSortDirection.Ascending));

                    if (treeView.ItemsSource != null)
                    {
                        treeView.ItemsSource = null;
                    }

                    treeView.ItemsSource = cakeElementCollectionView;
                }
            }

            return cakeElementCollectionView;
        }

        /// <summary>
        /// Shows an already prepared view, such as one returned by LoadDatasInTree, without
        /// rebuilding or re-sorting it; null arguments leave the tree unchanged.
        /// </summary>
        public static void ChangeDatasInTree(this TreeView treeView, ICollectionView showNewView)
        {
            if (showNewView != null && treeView != null)
            {
                treeView.ItemsSource = showNewView;
            }
        }

        /// <summary>
        /// Records each generated node's IsExpanded flag into nodeStates, recursing into nodes that
        /// have children. The dictionary must already exist, so call CreateSaveStructureForTree
        /// first; parentContainer must not be null.
        /// </summary>
        public static void SaveTreeState(this ItemsControl parentContainer, ref Dictionary<string, bool> nodeStates)
        {
            if (nodeStates != null)
            {
                string treeViewItemName;
                foreach (var item in parentContainer.Items)
                {
                    // ContainerFromItem returns null for items whose container has not been
                    // generated, such as children of a node never expanded, so those items and
                    // their subtrees are not recorded.
                    var currentContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                    if (currentContainer != null)
                    {
                        treeViewItemName = item.ToString();
                        if (!string.IsNullOrWhiteSpace(treeViewItemName))
                        {
                            // Nodes are keyed by item.ToString(), so two items with the same text
                            // share one entry and the first one visited wins; items with blank
                            // text are skipped together with their subtrees.
                            if (!nodeStates.ContainsKey(treeViewItemName))
                            {
                                nodeStates.Add(treeViewItemName, currentContainer.IsExpanded);
                            }
                            if (currentContainer.Items != null && currentContainer.Items.Count > 0)
                            {
                                SaveTreeState(currentContainer, ref nodeStates);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies saved expansion flags by matching each item's ToString() against the keys
        /// written by SaveTreeState; items with no saved entry keep their state and are not
        /// descended into. An empty or null dictionary does nothing.
        /// </summary>
        public static void RestoreTreeState<T>(this ItemsControl parentContainer, T cakeElement, Dictionary<string, bool> nodeStates) where T : CAKEElement
        {
            if (nodeStates != null && nodeStates.Count > 0)
            {
                bool isExpanded;
                foreach (var item in parentContainer.Items)
                {
                    var currentContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                    if (currentContainer != null && nodeStates.TryGetValue(item.ToString(), out isExpanded))
                    {
                        currentContainer.IsExpanded = isExpanded;
                        // Only expanded nodes with children are descended into, because collapsed
                        // ones have no child containers to restore.
                        if (currentContainer.Items != null && currentContainer.Items.Count > 0 && isExpanded)
                        {
                            // Expanding a node does not create its child containers at once. If
                            // they are not generated yet, a StatusChanged handler waits for
                            // ContainersGenerated, recurses, then removes itself; eh is declared
                            // before the lambda so the lambda can refer to itself for that
                            // removal.
                            if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                            {
                                EventHandler eh = null;
                                eh = delegate
                                {
                                    if (currentContainer.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                                    {
                                        currentContainer.RestoreTreeState(cakeElement, nodeStates);
                                        currentContainer.ItemContainerGenerator.StatusChanged -= eh;
                                    }
                                };
                                currentContainer.ItemContainerGenerator.StatusChanged += eh;
                            }
                            else
                            {
                                currentContainer.RestoreTreeState(cakeElement, nodeStates);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the dictionary for SaveTreeState by creating it when null, otherwise emptying
        /// it. Call it before each save, because SaveTreeState does nothing on a null dictionary
        /// and never overwrites an existing key, so stale entries from an earlier save would
        /// otherwise survive.
        /// </summary>
        public static void CreateSaveStructureForTree(ref Dictionary<string, bool> nodeStates)
        {
            if (nodeStates == null)
            {
                nodeStates = new Dictionary<string, bool>();
            }
            else
            {
                nodeStates.Clear();
            }
        }

        /// <summary>
        /// The same, called on the tree whose states are saved.
        /// </summary>
        public static void CreateSaveStructureForTree(this TreeView treeView, ref Dictionary<string, bool> nodeStates)
        {
            CreateSaveStructureForTree(ref nodeStates);
        }

        /// <summary>
        /// Only the tree's own generator is asked, and it knows just the root items, so an element
        /// nested below the first level gives no container and nothing is expanded. ExpandSubtree
        /// opens the node and all its descendants.
        /// </summary>
        public static void ExpandAllSelectedNode<T>(this TreeView treeView, T cakeElement)
        {
            if (treeView != null && cakeElement != null)
            {
                TreeViewItem selectedTask = treeView.ItemContainerGenerator.ContainerFromItem(cakeElement) as TreeViewItem;
                if (selectedTask != null && selectedTask.Items.Count > 0)
                {
                    selectedTask.ExpandSubtree();
                }
            }
        }

        public static void ExpandAll(this TreeView treeView)
        {
            // Starts the recursive expansion from the tree itself, which is the ItemsControl
            // holding the root items.
            ExpandSubContainers(treeView);
        }

        /// <summary>
        /// Expands every node with children below parentContainer, then walks into each one to
        /// repeat the step. Where a node's child containers are not generated yet, the walk resumes
        /// from a self-removing StatusChanged handler once generation completes, so deeper levels
        /// may finish after this call returns.
        /// </summary>
        private static void ExpandSubContainers(ItemsControl parentContainer)
        {
            foreach (object item in parentContainer.Items)
            {
                var currentContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if (currentContainer != null)
                {
                    if (currentContainer.Items.Count > 0)
                    {
                        currentContainer.ExpandSubtree();

                        if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                        {
                            EventHandler eh = null;
                            eh = delegate
                            {
                                if (currentContainer.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                                {
                                    ExpandSubContainers(currentContainer);
                                    currentContainer.ItemContainerGenerator.StatusChanged -= eh;
                                }
                            };
                            currentContainer.ItemContainerGenerator.StatusChanged += eh;
                        }
                        else
                        {
                            ExpandSubContainers(currentContainer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selects the new element by following path from a root item, then returns a count label
        /// built from the collection's Count rather than from the tree's visible items; view, when
        /// given, fills placeholder {1}. A null store, tree or element gives an empty string and no
        /// selection.
        /// </summary>
        public static string RefreshCollectionAfterAddElement<T>(this TreeView treeView, DataStore dataStore, ObservableCollection<T> observableCAKEElements, List<T> path, T newCakeElement, string formatText, string view = null, Func<ItemContainerGenerator, T, TreeViewItem> evaluationFunction = null)
        {
            string resultFormatText = string.Empty;

            if (dataStore != null && treeView != null && newCakeElement != null)
            {
                treeView.SetSelectedTreeViewItem(path, newCakeElement, evaluationFunction);
                resultFormatText = RefreshNumberLabelInTree(observableCAKEElements, formatText, view);
            }

            return resultFormatText;
        }

        /// <summary>
        /// When know the selected treeViewItem is generated, just select it
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="newCakeElement"></param>
        /// <param name="evaluationFunction"></param>
        public static void SetSelectedTreeViewItemWhenKnowTheSelectedTreeViewItemIsGenerate<T>(this TreeView treeView, T newCakeElement, Func<ItemContainerGenerator, T, TreeViewItem> evaluationFunction = null)
        {
            TreeViewItem newTreeViewItem = null;

            if (treeView != null && newCakeElement != null)
            {
                int counter = 0;

                // A one-element path means the element is searched for only among the tree's root
                // items, or through evaluationFunction; a nested element needs the path overload.
                List<T> path = new List<T>();
                path.Add(newCakeElement);
                newTreeViewItem = GetTreeViewItem(treeView, path, counter, newCakeElement, evaluationFunction);

                if (newTreeViewItem != null)
                {
                    SetSelected(newTreeViewItem);
                }
            }
        }

        /// <summary>
        /// Select in the TreeView the element selected
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="path"></param>
        /// <param name="newCakeElement"></param>
        /// <param name="evaluationFunction"></param>
        /// <param name="allKesInTreeView"></param>
        /// <returns></returns>
        public static TreeViewItem SetSelectedTreeViewItem<T>(this TreeView treeView, List<T> path, T newCakeElement, Func<ItemContainerGenerator, T, TreeViewItem> evaluationFunction = null, Dictionary<Term, KE> allKesInTreeView = null)
        {
            // Returns null both when no match exists and when the root containers are not
            // generated yet; in the second case the search completes later and marks the item
            // selected without focusing it.
            TreeViewItem newTreeViewItem = null;

            if (treeView != null)
            {
                int counter = 0;

                newTreeViewItem = GetTreeViewItem(treeView, path, counter, newCakeElement, evaluationFunction, allKesInTreeView);

                if (newTreeViewItem != null)
                {
                    SetSelected(newTreeViewItem);
                }
            }

            return newTreeViewItem;
        }


        /// <summary>
        /// Return the item in the treeview
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="treeView"></param>
        /// <param name="path"></param>
        /// <param name="newCakeElement"></param>
        /// <param name="evaluationFunction"></param>
        /// <param name="allKesInTreeView"></param>
        /// <returns></returns>
        public static TreeViewItem GetTreeViewItem<T>(this TreeView treeView, List<T> path, T newCakeElement, Func<ItemContainerGenerator, T, TreeViewItem> evaluationFunction = null, IEnumerable<KE> allKesInTreeView = null)
        {
            // Walks path from the tree's root like SetSelectedTreeViewItem, and calling it also
            // changes the selection to the found item.
            TreeViewItem newTreeViewItem = null;

            if (treeView != null)
            {
                int counter = 0;

                // With an int as third argument, this call binds to the private recursive overload
                // below.
                newTreeViewItem = GetTreeViewItem(treeView, path, counter, newCakeElement, evaluationFunction);

                if (newTreeViewItem != null)
                {
                    SetSelected(newTreeViewItem);
                }
            }

            return newTreeViewItem;
        }

        /// <summary>
        /// Set a treeviewItem as selected
        /// </summary>
        /// <param name="treeViewItem"></param>
        public static void SetSelected(this TreeViewItem treeViewItem)
        {
            // BringIntoView scrolls the item into sight, IsSelected updates the tree's
            // SelectedItem, and Focus gives it keyboard focus so the selection shows as active.
            if (treeViewItem != null)
            {
                treeViewItem.BringIntoView();
                treeViewItem.IsSelected = true;
                treeViewItem.Focus();
            }
        }

        /// <summary>
        /// Check if header has the same term as the ke we find
        /// </summary>
        /// <param name="header"></param>
        /// <param name="objectToFind"></param>
        /// <returns></returns>
        private static bool HeaderHasSameTermAsObjectToFind(object header, object objectToFind)
        {
            // Treats two KEs as the same when their Terms have equal InternalCode, so a different
            // KE instance for the same term still counts; any non-KE argument gives false.
            bool hasSameTermAsObjectToFind = false;

            if (header != null && objectToFind != null && header is KE && objectToFind is KE)
            {
                KE headerKE = ((KE)header);
                KE objectToFindKE = ((KE)objectToFind);

                if (headerKE != null && headerKE.Term != null && objectToFindKE != null && objectToFindKE.Term != null && ((CMElement)headerKE.Term).InternalCode == ((CMElement)objectToFindKE.Term).InternalCode)
                {
                    hasSameTermAsObjectToFind = true;
                }
            }

            return hasSameTermAsObjectToFind;
        }

        /// <summary>
        /// Recursive step of the path search. path lists items from a root item down to the target,
        /// index is the level being looked up, and container is the current level's ItemsControl.
        /// Example with path [A, B, X] and target X: the tree finds A at index 0, A's header is not
        /// X so A finds B at index 1, B finds X at index 2, and X's header matches, so X is
        /// returned. Returns null when the path runs out before a match.
        /// </summary>
        private static TreeViewItem GetTreeViewItem<T>(ItemsControl container, List<T> path, int index, T objectToFound, Func<ItemContainerGenerator, T, TreeViewItem> evaluationFunction = null, Dictionary<Term, KE> allKesInTreeView = null)
        {
            TreeViewItem subContainer = null;
            bool isTreeViewItemFound = false;

            if (container != null && path != null && path.Count > 0)
            {
                if (container is TreeViewItem)
                {
                    subContainer = (TreeViewItem)container;
                    // A generated TreeViewItem matches when its header text equals the target's
                    // text ignoring case, or when both share a term; the TreeView itself is never
                    // a match.
                    if (subContainer != null && objectToFound != null && (string.Compare(subContainer.Header.ToString(), objectToFound.ToString(), true) == 0 || HeaderHasSameTermAsObjectToFind(subContainer.Header, objectToFound)))
                    {
                        isTreeViewItemFound = true;
                    }
                    else
                    {
                        subContainer = null;
                    }
                }

                if (!isTreeViewItemFound)
                {
                    // If this level's containers are still being generated, the method returns
                    // null now. The handler runs the search again once generation completes, then
                    // only sets IsSelected on the result, without scrolling or focus, and
                    // unsubscribes itself.
                    if (container.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                    {
                        EventHandler eh = null;
                        eh = delegate
                        {
                            if (container.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                            {
                                subContainer = GetTreeViewItem(container, path, index, objectToFound, evaluationFunction, allKesInTreeView);
                                if (subContainer != null)
                                {
                                    subContainer.IsSelected = true;
                                }

                                container.ItemContainerGenerator.StatusChanged -= eh;
                            }
                        };
                        container.ItemContainerGenerator.StatusChanged += eh;
                    }
                    else if (index < path.Count)
                    {
                        // UpdateLayout forces pending layout so the containers of a node expanded
                        // in the previous step exist before ContainerFromItem is asked.
                        container.UpdateLayout();

                        subContainer = container.ItemContainerGenerator.ContainerFromItem(path[index]) as TreeViewItem;
                        if (subContainer == null && evaluationFunction != null)
                        {
                            // evaluationFunction is the fallback when the path item itself is not
                            // an item of this level, for example GetKeContainer, which matches by
                            // term and concept order.
                            subContainer = evaluationFunction(container.ItemContainerGenerator, path[index]);
                        }
                        //This case is for when is a tree of term-relations, with term-term relations, and user wants to select a term that has two terms
                        if (subContainer == null && typeof(T) == typeof(KE) && allKesInTreeView != null && allKesInTreeView.Count() > 0)
                        {
                            // The dictionary maps the path item's term to the KE actually placed
                            // in the tree, whose container is then looked up.
                            object cakeElementToSearch = path[index];
                            if (cakeElementToSearch != null && cakeElementToSearch is KE)
                            {
                                KE ke = (KE)cakeElementToSearch;
                                if (ke != null && ke.Term != null)
                                {
                                    KE keToSearch = null;
                                    if (allKesInTreeView.TryGetValue(ke.Term, out keToSearch))
                                    {
                                        subContainer = container.ItemContainerGenerator.ContainerFromItem(keToSearch) as TreeViewItem;
                                    }
                                }
                            }
                        }

                        if (subContainer != null && index < path.Count)
                        {
                            index++;
                            // The node is expanded and scrolled to so that its children get
                            // containers for the next level of the search.
                            subContainer.IsExpanded = true;
                            subContainer.BringIntoView();
                            subContainer = GetTreeViewItem(subContainer, path, index, objectToFound, evaluationFunction, allKesInTreeView);
                        }
                    }
                }
            }

            return subContainer;
        }


        /// <summary>
        /// Get the container of a ke
        /// </summary>
        /// <param name="itemContainerGenerator"></param>
        /// <param name="ke"></param>
        /// <returns></returns>
        public static TreeViewItem GetKeContainer(this ItemContainerGenerator itemContainerGenerator, KE ke)
        {
            // Linear scan of the generator's items for the first KE with the same Term, compared
            // with ==, and the same Concept_order; its container is returned, and that is null if
            // not generated. A null generator, a null KE or Term, or no match gives null. Its
            // signature fits the evaluationFunction parameter of the path search.
            TreeViewItem container = null;
            if (itemContainerGenerator?.Items.Count > 0)
            {
                if (ke?.Term != null)
                {
                    bool stop = false;
                    int i = 0;
                    while (!stop && i < itemContainerGenerator.Items.Count)
                    {
                        KE item = itemContainerGenerator.Items[i] as KE;
                        if (item?.Term != null)
                        {
                            stop = item.Term == ke.Term && ke.Concept_order == item.Concept_order;
                            if (stop)
                            {
                                container = itemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                            }
                            else
                            {
                                i++;
                            }
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }
            return container;
        }

        #endregion TREE VIEW METHODS

        #region UPDATE COUNTER

        /// <summary>
        /// With view given, formatText receives the formatted count as {0} and view as {1}, e.g.
        /// "{0} items in {1}" with 12 and "Terms"; without view only {0} is filled. A null
        /// formatText makes string.Format throw.
        /// </summary>
        public static string RefreshNumberLabelWithCount(int count, string formatText, string view)
        {
            if (view != null)
            {
                return string.Format(formatText, count.ToCounterFormattedLabel(), view);
            }

            return string.Format(formatText, count.ToCounterFormattedLabel());
        }

        /// <summary>
        /// Counts the collection itself rather than what a tree shows; a null collection gives an
        /// empty string.
        /// </summary>
        public static string RefreshNumberLabelInTree<T>(ObservableCollection<T> observableCAKEElements, string formatText, string view)
        {
            string resultFormatText = string.Empty;

            if (observableCAKEElements != null)
            {
                resultFormatText = RefreshNumberLabelWithCount(observableCAKEElements.Count, formatText, view);
            }

            return resultFormatText;
        }

        #endregion UPDATE COUNTER

        #region TREE METHODS

        /// <summary>
        /// Function to find the container related to an element.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static TreeViewItem GetNearestContainer(UIElement element)
        {
            // Walk up the element tree to the nearest tree view item.
            TreeViewItem container = element as TreeViewItem;

            // Starts with the element itself, then climbs visual parents; the walk also ends,
            // returning null, when a parent is not a UIElement or the top is reached.
            while ((container == null) && (element != null))
            {
                element = VisualTreeHelper.GetParent(element) as UIElement;

                container = element as TreeViewItem;
            }
            return container;
        }

        /// <summary>
        /// Function to find the the containers parent in the tree
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static TreeViewItem GetSelectedTreeViewItemParent(TreeViewItem item)
        {
            // Climbs from the item's visual parent to the first TreeViewItem or TreeView; for a
            // root-level item that is the TreeView, so the result is null.
            DependencyObject parent = VisualTreeHelper.GetParent(item);

            while (!(parent is TreeViewItem || parent is TreeView))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as TreeViewItem;
        }

        /// <summary>
        /// Function to traverse the visual tree up from the source element to find the first TreeViewItem.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static TreeViewItem VisualUpwardSearch(DependencyObject source)
        {
            // The source itself counts, so a TreeViewItem passed in is returned as is; null when
            // no ancestor is a TreeViewItem.
            while (source != null && !(source is TreeViewItem))
            {
                source = VisualTreeHelper.GetParent(source);
            }

            return source as TreeViewItem;
        }

        /// <summary>
        /// Function to Find a parent visual in the visual tree.
        /// Generic for any kind of dependency object and any kind of parent.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="current"></param>
        /// <returns></returns>
        public static T FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            // Checks current before its parents, so an object already of type T is returned
            // itself; null once the top of the visual tree is passed.
            do
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            while (current != null);
            return null;
        }

        /// <summary>
        /// Obtain the item in the tree
        /// </summary>
        /// <param name="parentContainer"></param>
        /// <param name="itemToSelect"></param>
        /// <returns></returns>
        public static TreeViewItem GetSelectItem(ItemsControl parentContainer, object itemToSelect)
        {
            TreeViewItem itemSelected = null;
            foreach (object item in parentContainer.Items)
            {
                itemSelected = parentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                // Items are compared by reference, so an equal but different object does not
                // match.
                if (item == itemToSelect)
                {
                    break;
                }
            }
            return itemSelected;
        }

        #endregion TREE METHODS

        #region LIBRARY METHODS

        /// <summary>
        /// Check if we can open several selected elements (DataGrid)
        /// </summary>
        /// <param name="dg"></param>
        /// <returns></returns>
        public static bool CanOpenSelectedElements_TakingIntoAccountLibrary(this DataGrid dg)
        {
            // True when nothing is selected. Every selected item is cast to CAKEElement, so any
            // other item type throws InvalidCastException. The loop stops at the first element
            // that cannot be opened, and the one-item branch gives the same result as the loop
            // would.
            bool canOpenElement = true;

            if (dg != null && dg.SelectedItems != null && dg.SelectedItems.Count > 0)
            {
                if (dg.SelectedItems.Count == 1)
                {
                    canOpenElement = CanOpenElement_TakingIntoAccountLibrary((CAKEElement)dg.SelectedItems[0]);
                }
                else
                {
                    foreach (var item in dg.SelectedItems)
                    {
                        canOpenElement = CanOpenElement_TakingIntoAccountLibrary((CAKEElement)item);
                        if (!canOpenElement)
                        {
                            break;
                        }
                    }
                }
            }

            return canOpenElement;
        }

        /// <summary>
        /// Check if we can open several selected elements (TreeView)
        /// </summary>
        /// <param name="treeView"></param>
        /// <returns></returns>
        public static bool CanOpenSelectedElementsForTreeView_TakingIntoAccountLibrary(this TreeView treeView)
        {
            // True with no selection; the selected item is cast to CAKEElement, so the tree must
            // hold only such items.
            bool canOpenElement = true;

            if (treeView != null && treeView.SelectedItem != null)
            {
                canOpenElement = CanOpenElement_TakingIntoAccountLibrary((CAKEElement)treeView.SelectedItem);
            }

            return canOpenElement;
        }

        /// <summary>
        /// A null or empty list gives true; otherwise the result turns false as soon as one element
        /// cannot be opened.
        /// </summary>
        public static bool CanOpenElementsInBatch_TakingIntoAccountLibrary<T>(List<T> cakeElements) where T : CAKEElement
        {
            bool canOpenElement = true;

            if (cakeElements != null)
            {
                foreach (var item in cakeElements)
                {
                    canOpenElement = CanOpenElement_TakingIntoAccountLibrary(item);
                    if (!canOpenElement)
                    {
                        break;
                    }
                }
            }

            return canOpenElement;
        }

        /// <summary>
        /// CAN OPEN COMPOSITE
        /// Check if we can open the element taking into account if the element is readonly and its library
        /// </summary>
        /// <param name="cakeElement"></param>
        /// <returns></returns>
        public static bool CanOpenElement_TakingIntoAccountLibrary(CAKEElement cakeElement)
        {
            // Reads CanViewWhiteBoxDependingOnLibrary; cakeElement must not be null.
            return cakeElement.CanViewWhiteBoxDependingOnLibrary;
        }

        /// <summary>
        /// Check if we can change several selected elements (TreeView)
        /// </summary>
        /// <param name="treeView"></param>
        /// <returns></returns>
        public static bool CanChangeSelectedElementsForTreeView_TakingIntoAccountLibrary(this TreeView treeView)
        {
            // Unlike the open check for trees, a selected item that is not a CAKEElement leaves
            // the result true instead of throwing.
            bool canChangeElement = true;
            if (treeView != null && treeView.SelectedItem != null && treeView.SelectedItem is CAKEElement)
            {
                canChangeElement = CanChangeElement_TakingIntoAccountLibrary((CAKEElement)treeView.SelectedItem);
            }

            return canChangeElement;
        }

        public static bool CanChangeElementsInBatch_TakingIntoAccountLibrary<T>(List<T> cakeElements) where T : CAKEElement
        {
            // A null or empty list gives true; otherwise the result turns false at the first
            // element that cannot be changed.
            bool canChangeElement = true;

            if (cakeElements != null)
            {
                foreach (var item in cakeElements)
                {
                    canChangeElement = CanChangeElement_TakingIntoAccountLibrary(item);
                    if (!canChangeElement)
                    {
                        break;
                    }
                }
            }

            return canChangeElement;
        }

        /// <summary>
        /// Check if we can change several selected elements (DataGrid)
        /// </summary>
        /// <param name="dg"></param>
        /// <returns></returns>
        public static bool CanChangeSelectedElements_TakingIntoAccountLibrary(this DataGrid dg)
        {
            // Same rules as the grid open check, using the change permission: true with no
            // selection, and every selected item must be a CAKEElement.
            bool canChangeElement = true;

            if (dg != null && dg.SelectedItems != null && dg.SelectedItems.Count > 0)
            {
                if (dg.SelectedItems.Count == 1)
                {
                    canChangeElement = CanChangeElement_TakingIntoAccountLibrary((CAKEElement)dg.SelectedItems[0]);
                }
                else
                {
                    foreach (var item in dg.SelectedItems)
                    {
                        canChangeElement = CanChangeElement_TakingIntoAccountLibrary((CAKEElement)item);
                        if (!canChangeElement)
                        {
                            break;
                        }
                    }
                }
            }

            return canChangeElement;
        }

        /// <summary>
        /// CAN VIEW COMPOSITE
        /// CAN CHANGE COMPOSITE
        /// CAN CHANGE EXPANDER SOURCE
        /// CAN UPDATE EXPANDER RELATIONTYPE
        /// Check if we can change the element taking into account if the element is readonly and its library
        /// </summary>
        /// <param name="cakeElement"></param>
        /// <returns></returns>
        public static bool CanChangeElement_TakingIntoAccountLibrary(CAKEElement cakeElement)
        {
            // Reads CanEditElementDependingOnLibrary; cakeElement must not be null.
            return cakeElement.CanEditElementDependingOnLibrary;
        }

        #endregion LIBRARY METHODS

        #region SELECTED CHECKBOX METHODS

        /// <summary>
        /// Return the HashSet of selected checkboxes
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cakeElements"></param>
        /// <returns></returns>
        public static HashSet<T> GetSelectedCakeElementsForCheckBox<T>(CakeIntegerDictionary<T> cakeElements) where T : CAKEElement
        {
            // Never returns null: a null or empty dictionary gives an empty set.
            HashSet<T> cakeElementsToCheck = new HashSet<T>();

            if (cakeElements != null && cakeElements.Values.Count > 0)
            {
                foreach (var item in cakeElements.Values)
                {
                    if (item.SelectedCakeElement == true)
                    {
                        cakeElementsToCheck.Add(item);
                    }
                }
            }

            return cakeElementsToCheck;
        }

        /// <summary>
        /// Sets the check flag on each element in the set but clears none, so restoring a saved set
        /// exactly needs ClearPropertiesCheckboxInDataGrid first.
        /// </summary>
        public static void RecuperateCheckboxStatesDatagrid<T>(HashSet<T> cakeElements) where T : CAKEElement
        {
            if (cakeElements != null)
            {
                foreach (var item in cakeElements)
                {
                    item.SelectedCakeElement = true;
                }
            }
        }

        /// <summary>
        /// Clear CheckBox property in DataGrid
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cakeElements"></param>
        public static void ClearPropertiesCheckboxInDataGrid<T>(CakeIntegerDictionary<T> cakeElements) where T : CAKEElement
        {
            // Clears the check flag on every element in the dictionary; a null or empty one is
            // ignored.
            if (cakeElements != null && cakeElements.Values.Count > 0)
            {
                foreach (var item in cakeElements.Values)
                {
                    item.SelectedCakeElement = false;
                }
            }
        }

        /// <summary>
        /// Event for when click in the menu option CHECK
        /// </summary>
        /// <param name="check"></param>
        /// <returns></returns>
        public static void CheckedMenuItem_Click<T>(bool check, DataGrid datagrid) where T : CAKEElement
        {
            // Every selected item is cast to T, so the selection must hold only T instances.
            if (datagrid != null && datagrid.SelectedItems != null && datagrid.SelectedItems.Count > 0)
            {
                foreach (var item in datagrid.SelectedItems)
                {
                    ((T)item).SelectedCakeElement = check;
                }
            }
        }

        /// <summary>
        /// sender must be a DataGridCell, as it is cast directly. The clicked row first becomes the
        /// only selected item, so the toggle that follows applies to that row alone: a box
        /// currently checked sets the flag to false, an unchecked one sets it to true.
        /// IsChecked.Value throws if the box is in its indeterminate (null) state.
        /// </summary>
        public static void GetCheckboxValue<T>(object sender, DataGrid datagrid) where T : CAKEElement
        {
            var cell = (DataGridCell)sender;
            if (cell != null)
            {
                ChangeSelectedItem(cell, datagrid);
            }

            if (cell != null && cell.Content is CheckBox)
            {
                CheckedMenuItem_Click<T>(!((CheckBox)cell.Content).IsChecked.Value, datagrid);
            }
        }

        /// <summary>
        /// Change the selected items and needed in a datagrid
        /// </summary>
        /// <param name="cell"></param>
        private static void ChangeSelectedItem(DataGridCell cell, DataGrid datagrid)
        {
            if (cell != null && datagrid != null)
            {
                // GetRowContainingElement finds the DataGridRow that holds the cell, and its Item
                // is the bound element that becomes selected.
                DataGridRow dataGridRow = DataGridRow.GetRowContainingElement(cell);
                if (dataGridRow != null)
                {
                    datagrid.SelectedItem = dataGridRow.Item;
                }
            }
        }

        #endregion SELECTED CHECKBOX METHODS

        #region ESPECIFIC EXTENSIONS FOR THIS VIEW

        /// <summary>
        /// Search KE with concept order 2 and the same term as the KE that enters as parameter
        /// </summary>
        /// <param name="keConceptOrder1"></param>
        public static KE GetKEWithTermInConceptOrder_2(KE keConceptOrder1)
        {
            // Returns the first KE of the term in MyKEsInSCM whose Concept_order is 2. If none
            // exists, or the term is missing, the input KE itself is returned, so a null input
            // gives null.
            KE ke = null;

            if (keConceptOrder1 != null && keConceptOrder1.Term != null)
            {
                var kesFromScm = keConceptOrder1.Term.MyKEsInSCM();
                if (kesFromScm != null && kesFromScm.Count > 0)
                {
                    foreach (KE item in kesFromScm)
                    {
                        if (item.Concept_order == 2)
                        {
                            ke = item;
                            break;
                        }
                    }
                }
            }

            if (ke == null)
            {
                ke = keConceptOrder1;
            }

            return ke;
        }

        public static KE GetKEWithTermInConceptOrder_2(Term term)
        {
            // Same search starting from a term, but with no fallback: null when the term is null
            // or has no KE of concept order 2.
            KE ke = null;

            if (term != null)
            {
                var kesFromScm = term.MyKEsInSCM();
                if (kesFromScm != null && kesFromScm.Count > 0)
                {
                    foreach (KE item in kesFromScm)
                    {
                        if (item.Concept_order == 2)
                        {
                            ke = item;
                            break;
                        }
                    }
                }
            }

            return ke;
        }

        public static void CheckCollectionIsObservable<T>(CakeIntegerDictionary<T> collection) where T : CAKEElement
        {
            // Sets WorksAsObservable to true only when it is false; a null collection is ignored.
            if (collection != null && !collection.WorksAsObservable)
            {
                collection.WorksAsObservable = true;
            }
        }

        public static void CheckCollectionIsNotObservable<T>(CakeIntegerDictionary<T> collection) where T : CAKEElement
        {
            // Sets WorksAsObservable to false only when it is true; a null collection is ignored.
            if (collection != null && collection.WorksAsObservable)
            {
                collection.WorksAsObservable = false;
            }
        }
        #endregion ESPECIFIC EXTENSIONS FOR THIS VIEW
    }
}
