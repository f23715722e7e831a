/*
 * Hosts a WPF tree of pattern slots that the user can filter by name, jump to a given slot in, and
 * read back as a selection. Init flattens each slot's composite tree into the all list, wraps that
 * list in a collection view bound to the tree, and runs an empty search so only root nodes show.
 * DoSearch switches the view filter and item template between the hierarchy and a flat list of
 * matches. The show-in-tree and path-selection methods expand the hierarchy level by level,
 * deferring work to the dispatcher until item containers exist. The selection getters read either
 * the selected tree item or every checked composite, depending on IsMultiSelection.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace KnowledgeManager.PL.Patterns.Wizard.PatternSlotSelection
{

    public partial class PatternSlotTreeViewUserControl : UserControl
    {

        /// <summary>
        /// Cleared and replaced on every GetSelectedPatternSlots call, so a list returned earlier
        /// is emptied by the next call.
        /// </summary>
        private List<SlotRestrictionSetup> selection = new List<SlotRestrictionSetup>();

        /// <summary>
        /// Event di propagazione del DoubleClick di una singola SlotRestriction di una PatternName
        /// </summary>
        public event MouseButtonEventHandler TreeViewMouseDoubleClick;

        /// <summary>
        /// Decides whether GetSelectedPatternSlots reads checked composites or only the selected
        /// tree item; each Init call overwrites it.
        /// </summary>
        public bool IsMultiSelection { get; set; }

        /// <summary>
        /// Exposes the inner tree so callers can hook its events or read its state directly.
        /// </summary>
        public TreeView PatternSlotTreeViewProperty
        {
            get { return PatternSlotTreeView; }
        }

        
        public PatternSlotTreeViewUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by Init and used by DoSearch for the name lookup; while it is null, a non-empty
        /// search matches nothing.
        /// </summary>
        private DataStore dataStore;
        private List<SlotRestrictionSetup> slots;
        /// <summary>
        /// Passed to every composite built in Init and to the name lookup, so both work in the
        /// context of the same metaproperty.
        /// </summary>
        private SlotRestrictionSetup_MetapropertyInfo editingMetaproperty;

        /// <summary>
        /// Loads an empty tree, so the view is empty and the count label shows zero slots.
        /// </summary>
        public void Init(DataStore dataStore)
        {
            List<SlotRestrictionSetup> slots = new List<SlotRestrictionSetup>();
            Init(dataStore, string.Empty, slots, null, false);
        }

        /// <summary>
        /// Resets all per-load state, so it must run before any search, navigation or selection
        /// call, since those read all, allSlots and mySearchView.
        /// </summary>
        public void Init(DataStore dataStore, string patternName, List<SlotRestrictionSetup> slots, SlotRestrictionSetup_MetapropertyInfo metaproperty, bool isMultiSelection)
        {
            this.dataStore = dataStore;
            this.slots = slots;
            editingMetaproperty = metaproperty;
            IsMultiSelection = isMultiSelection;
            selection = new List<SlotRestrictionSetup>();

            // Holds every composite in depth-first order, each parent before its children; the
            // view filter later decides which entries appear at the top level.
            all = new List<PatternSlotComposite>();
            foreach (SlotRestrictionSetup slot in slots)
            {
                PatternSlotComposite slotTreeView = new PatternSlotComposite(slot, metaproperty);
                AddSlotToAll(all, slotTreeView);
            }
            // The tree binds to this view rather than to the list, so filtering hides entries
            // without rebuilding the list.
            mySearchView = new System.Windows.Data.CollectionViewSource { Source = all }.View;

            PatternSlotTreeView.ItemsSource = mySearchView;
            // Candidate slots for the name search, one for each composite that carries a slot, at
            // any depth.
            allSlots = (from s in all where s.PatternSlot != null select s.PatternSlot).ToList<SlotRestrictionSetup>();
           
            // Applies the root-only filter and the hierarchical template, and sets the count
            // label.
            DoSearch(string.Empty);
        }

        private List<PatternSlotComposite> all;
        private List<SlotRestrictionSetup> allSlots;


        /// <summary>
        /// Adds the composite and then, recursively, its children in pre-order; for example, root R
        /// with children A and B, where A has child C, yields R, A, C, B. Each composite starts
        /// with its three columns visible, and the matching check boxes are ticked to agree.
        /// </summary>
        private void AddSlotToAll(List<PatternSlotComposite> list, PatternSlotComposite composite)
        {
            if (composite != null)
            {
                Order_CheckBox.IsChecked = true;
                SlotOrder_CheckBox.IsChecked = true;
                SubPatternDepth_CheckBox.IsChecked = true;
                composite.Position_Visibility = Visibility.Visible;
                composite.Order_Visibility = Visibility.Visible;
                composite.SubPatternDepth_Visibility = Visibility.Visible;
            }
            list.Add(composite);
            foreach (PatternSlotComposite inner in composite.Children)
            {
                AddSlotToAll(list, inner);
            }
        }

        /// <summary>
        /// Null until Init runs; DoSearch only assigns a filter once it exists.
        /// </summary>
        System.ComponentModel.ICollectionView mySearchView;
        /// <summary>
        /// An empty or whitespace filter shows the normal hierarchy. Any other text asks the data
        /// store for matching slots and shows them as a flat list. Both paths then swap the item
        /// template and write the slot count into the label.
        /// </summary>
        internal bool DoSearch(string filter)
        {
            bool result = false;
            int slotCount = 0;
            try
            {
                if (string.IsNullOrWhiteSpace(filter))
                {
                    if (mySearchView != null)
                    {
                        // Lets only root composites (Parent null) through and collapses each root
                        // as it passes; children still appear through the hierarchical template.
                        mySearchView.Filter = viewItem =>
                        {
                            bool find = false;
                            PatternSlotComposite composite = viewItem as PatternSlotComposite;
                            if (composite != null)
                            {
                                find = (composite.Parent == null);
                                if (find == true)
                                {
                                    composite.IsExpanded = false;
                                }
                            }
                            return find;
                        };

                        // The label counts every slot at any depth, not only the roots shown.
                        slotCount = allSlots.Count;
                    }
                }
                else
                {
                    List<SlotRestrictionSetup> matchedSlots = null;
                    if (!string.IsNullOrWhiteSpace(filter) && dataStore != null && allSlots != null)
                    {
                        // The data store matches the filter text against allSlots by name for the
                        // editing metaproperty; each returned row carries the matched slot.
                        var slotsInPattern = dataStore.Metaproperties.GetSlotsByName(allSlots, editingMetaproperty, filter);
                        if (slotsInPattern != null && slotsInPattern.Count > 0)
                        {
                            matchedSlots = new List<SlotRestrictionSetup>();
                            foreach (MetapropertiesDataSet2.Pattern_SLOT_AndPositionRow slotRow in slotsInPattern)
                            {
                                if (slotRow.PatternSlot != null)
                                {
                                    SlotRestrictionSetup slotSetup = slotRow.PatternSlot as SlotRestrictionSetup;
                                    if (slotSetup != null)
                                    {
                                        matchedSlots.Add(slotSetup);
                                    }
                                }
                            }
                        }
                    }

                    if (mySearchView != null)
                    {
                        // Accepts a composite at any depth when its slot is among the matches,
                        // which flattens the hierarchy. Assigning Filter refreshes the view, so
                        // slotCount is already counted when the label is written below.
                        mySearchView.Filter = viewItem =>
                        {
                            bool find = false;
                            PatternSlotComposite composite = viewItem as PatternSlotComposite;
                            if (composite != null)
                            {
                                if (matchedSlots != null && matchedSlots.Count > 0)
                                {
                                    if (matchedSlots.Contains(composite.PatternSlot))
                                    {
                                        find = true;
                                        slotCount++;
                                    }
                                }
                                else
                                {
                                    // No matches at all leaves the view empty and the count at
                                    // zero.
                                    find = false;
                                }
                            }
                            return find;
                        };
                    }
                }
                PatternSlotTreeView.UpdateLayout();
                if (string.IsNullOrWhiteSpace(filter))
                {
                    // Both resources must be HierarchicalDataTemplate instances; otherwise the
                    // cast throws and the catch below logs the exception.
                    PatternSlotTreeView.ItemTemplate = (HierarchicalDataTemplate)PatternSlotTreeView.FindResource("TreeDataTemplate");
                }
                else
                {
                    PatternSlotTreeView.ItemTemplate = (HierarchicalDataTemplate)PatternSlotTreeView.FindResource("FilteredDataTemplate");
                }
                PatternSlotTreeView.UpdateLayout();
                slotsNumberLabel.Text = string.Format(PatternSlotSelectionResources.SlotsNumberLabel_TextFormat, slotCount.ToCounterFormattedLabel());
            }
            catch (Exception ex)
            {
                // Errors from the lookup, the filtering or the template swap are logged and the
                // cursor is reset instead of being rethrown to the caller.
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = null;
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Captures the selected composite before clearing the search, because the reset rebuilds
        /// the visible items and can drop the current selection.
        /// </summary>
        private void DoShowSelectedInTree()
        {
            if (PatternSlotTreeView.SelectedItem != null)
            {
                PatternSlotComposite slotToSelect = GetSelectedPatternSlotItem();
                DoSearch(string.Empty);
                DoShowTreeItem(slotToSelect);
            }
        }

        /// <summary>
        /// A root already has a top-level container and is selected at once. For a deeper slot, the
        /// path from root to target is built (for example, C under A under R gives [R, A, C]) and
        /// every ancestor is flagged expanded before the level-by-level walk starts.
        /// </summary>
        private void DoShowTreeItem(PatternSlotComposite slotToSelect)
        {
            // The tree's own generator only knows top-level containers, so this returns null for
            // any nested slot.
            TreeViewItem tvi = PatternSlotTreeView.ItemContainerGenerator.ContainerFromItem(slotToSelect) as TreeViewItem;
            if (tvi != null)
            {
                tvi.BringIntoView();
                tvi.Focus();
                tvi.IsSelected = true;
            }
            else
            {
                List<PatternSlotComposite> pathToSlot = new List<PatternSlotComposite>();
                pathToSlot.Add(slotToSelect);
                PatternSlotComposite parent = slotToSelect.Parent;
                while (parent != null)
                {
                    pathToSlot.Insert(0, parent);
                    parent.IsExpanded = true;
                    parent = parent.Parent;
                }
                EnsureVisible(PatternSlotTreeView, pathToSlot, 0, slotToSelect);
            }
        }

        /// <summary>
        /// Selects here only when the container comes back at once; when containers are still being
        /// generated, the deferred callbacks in GetTreeViewItem select the target instead.
        /// </summary>
        private void EnsureVisible(TreeView container, List<PatternSlotComposite> pathToSlot, int pathIndex, PatternSlotComposite targetSlot)
        {
            TreeViewItem tvi = null;
            if (container != null)
            {
                tvi =
                    GetTreeViewItem
                    (
                        container, pathToSlot, pathIndex, targetSlot
                    );
                if (tvi != null)
                {
                    tvi.BringIntoView();
                    tvi.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Returns the container itself when it is the target's TreeViewItem. If its children are
        /// not generated yet, it subscribes to StatusChanged and retries this level later,
        /// returning null. Otherwise it finds the child for pathToSlot[pathIndex], then queues a
        /// step that selects and expands that child and recurses one level deeper. The return value
        /// is that intermediate child, not the target.
        /// </summary>
        private TreeViewItem GetTreeViewItem(ItemsControl container, List<PatternSlotComposite> pathToSlot, int pathIndex, PatternSlotComposite targetSlot)
        {
            TreeViewItem subContainer = null;
            bool isTreeViewItem = false;

            if (container != null && pathIndex >= 0 && pathToSlot != null && pathIndex < pathToSlot.Count)
            {
                //determine whether the container is a TreeViewItem
                if (container is TreeViewItem)
                {
                    //check whether this item is the target
                    subContainer = (TreeViewItem)container;
                    // A generated TreeViewItem's Header is its data item, so this is a reference
                    // comparison with the target composite.
                    if (subContainer.Header == targetSlot)
                    {
                        isTreeViewItem = true;
                    }
                    else
                    {
                        subContainer = null;
                    }
                }

                if (!isTreeViewItem)
                {
                    //update the containers item geerator
                    if (container.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                    {
                        //define an anonymous event handler
                        EventHandler eh = null;
                        // The handler removes itself once generation completes, so the retry is
                        // queued only once for each wait.
                        eh =
                        (sender, e) =>
                        {
                            if (container.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                            {
                                // Queued on the dispatcher so the retry runs after the generator
                                // has finished its current pass.
                                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                    new Action(() =>
                                    {
                                        subContainer = GetTreeViewItem(container, pathToSlot, pathIndex, targetSlot);
                                        if (subContainer != null)
                                        {
                                            subContainer.BringIntoView();
                                            subContainer.IsSelected = true;
                                        }
                                    }
                                ));
                                container.ItemContainerGenerator.StatusChanged -= eh;
                            }
                        };

                        //attach the event handler
                        container.ItemContainerGenerator.StatusChanged += eh;
                    }

                    else //the generator is ready; continue
                    {
                        if (pathIndex < pathToSlot.Count)
                        {
                            //get the tree item
                            subContainer =
                                container.ItemContainerGenerator.ContainerFromItem(pathToSlot[pathIndex])
                                as TreeViewItem;

                            //if the node is found, go to the next level
                            //Recursive method
                            if (subContainer != null && pathIndex < pathToSlot.Count)
                            {
                                // Incremented before the lambda is created, so the queued step
                                // works on the next level of the path.
                                ++pathIndex;

                                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                    new Action(() =>
                                    {
                                        // Each node on the path is selected and expanded on the
                                        // way down; expanding makes its generator build the child
                                        // containers that the next step looks for, or waits for.
                                        subContainer.IsSelected = true;
                                        subContainer.IsExpanded = true;
                                        subContainer.BringIntoView();

                                        subContainer = GetTreeViewItem(subContainer, pathToSlot, pathIndex, targetSlot);
                                    }
                                ));
                            }
                        }
                    }
                }
            }
            return subContainer;
        }

        /// <summary>
        /// Walks the id path from the roots, matching each id against
        /// OriginalPatternSlot.InternalCode among the current level's children; for example, [5, 9]
        /// finds the root with code 5, then its child with code 9. If any id has no match, nothing
        /// is selected.
        /// </summary>
        internal void SetSelectedSlotByPath(List<int> pathIdToSelected)
        {
            if (pathIdToSelected != null && pathIdToSelected.Count > 0)
            {
                PatternSlotComposite composite = null;
                bool find = false;

                List<PatternSlotComposite> pathToSlot = new List<PatternSlotComposite>();

                IEnumerable<PatternSlotComposite> currentSlots = (from s in all where s.Parent == null select s);
                foreach (int id in pathIdToSelected)
                {
                    if (currentSlots != null)
                    {
                        // When several siblings share an id, the first one in list order wins.
                        var slot = (from c in currentSlots where c.PatternSlot != null && c.PatternSlot.OriginalPatternSlot != null && c.PatternSlot.OriginalPatternSlot.InternalCode == id select c).FirstOrDefault();
                        if (slot != null)
                        {
                            pathToSlot.Add(slot);
                            find = true;
                            currentSlots = slot.Children;
                            composite = slot;
                        }
                        else
                        {
                            find = false;
                            currentSlots = null;
                            composite = null;
                            break;
                        }
                    }
                }
                if (find && composite != null)
                {
                    EnsureVisible(PatternSlotTreeView, pathToSlot, 0, composite);
                }
            }
        }

        /// <summary>
        /// Re-raises the double click with this control as the sender, so subscribers can query its
        /// selection.
        /// </summary>
        private void PatternSlotTreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (TreeViewMouseDoubleClick != null)
            {
                TreeViewMouseDoubleClick.Invoke(this, e);
            }
        }


        /// <summary>
        /// Returns null when nothing is selected or the selected item is not a composite.
        /// </summary>
        internal PatternSlotComposite GetSelectedPatternSlotItem()
        {
            return PatternSlotTreeView.SelectedItem as PatternSlotComposite;
        }


        public SlotRestrictionSetup GetSelectedPatternSlot()
        {
            SlotRestrictionSetup result = null;
            PatternSlotComposite composite = GetSelectedPatternSlotItem();
            if (composite != null)
            {
                result = composite.PatternSlot;
            }
            return result;
        }

        /// <summary>
        /// Returns the slots from root to selection; for example, selecting C under A under R gives
        /// [R, A, C]. The list is empty when nothing is selected.
        /// </summary>
        public List<SlotRestrictionSetup> GetSelectedPatternSlotPath()
        {
            List<SlotRestrictionSetup> result = new List<SlotRestrictionSetup>();
            PatternSlotComposite slot = GetSelectedPatternSlotItem();
            while (slot != null)
            {
                result.Insert(0, slot.PatternSlot);
                slot = slot.Parent;
            }
            return result;
        }



        /// <summary>
        /// In multi-selection mode, returns every checked composite in the order of all, including
        /// ones hidden by the current filter. Otherwise it returns the selected slot, or an empty
        /// list.
        /// </summary>
        public List<SlotRestrictionSetup> GetSelectedPatternSlots()
        {
            selection.Clear();
            if (selection.Count == 0)
            {
                selection = new List<SlotRestrictionSetup>();
                if (IsMultiSelection)
                {
                    selection = (from s in all where s.IsChecked select s.PatternSlot).ToList<SlotRestrictionSetup>();
                }
                else
                {
                    SlotRestrictionSetup slot = GetSelectedPatternSlot();
                    if (slot != null)
                    {
                        selection.Add(slot);
                    }
                }
            }
            return selection;
        }

        private void SelectInTreeMenuItem_Click(object sender, RoutedEventArgs e)
        {
            DoShowSelectedInTree();
        }

        /// <summary>
        /// Only turns columns on, for the boxes that are ticked, and leaves the rest alone.
        /// Items.Refresh regenerates the displayed items so their templates read the new visibility
        /// values.
        /// </summary>
        private void Checked_CheckBox(object sender, RoutedEventArgs e)
        {
            if (all != null && all.Count > 0)
            {
                foreach (PatternSlotComposite s in all)
                {
                    if (SlotOrder_CheckBox.IsChecked == true)
                    {
                        s.Order_Visibility = Visibility.Visible;
                    }
                    if (Order_CheckBox.IsChecked == true)
                    {
                        s.Position_Visibility = Visibility.Visible;
                    }
                    if (SubPatternDepth_CheckBox.IsChecked == true)
                    {
                        s.SubPatternDepth_Visibility = Visibility.Visible;
                    }
                }
                PatternSlotTreeView.Items.Refresh();
                PatternSlotTreeView.UpdateLayout();
            }
        }

        /// <summary>
        /// The reverse of Checked_CheckBox: only columns whose box is cleared are collapsed, for
        /// every composite including filtered-out ones.
        /// </summary>
        private void Unchecked_CheckBox(object sender, RoutedEventArgs e)
        {
            if (all != null && all.Count > 0)
            {
                foreach (PatternSlotComposite s in all)
                {
                    if (SlotOrder_CheckBox.IsChecked == false)
                    {
                        s.Order_Visibility = Visibility.Collapsed;
                    }
                    if (Order_CheckBox.IsChecked == false)
                    {
                        s.Position_Visibility = Visibility.Collapsed;
                    }
                    if (SubPatternDepth_CheckBox.IsChecked == false)
                    {
                        s.SubPatternDepth_Visibility = Visibility.Collapsed;
                    }
                }
                PatternSlotTreeView.Items.Refresh();
                PatternSlotTreeView.UpdateLayout();
            }
        }


    }
}
