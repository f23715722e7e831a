/*
 * Hosts a checkable tree of project connections and their blocks, and collects a validated block
 * selection for the hosting window. Init stores the quality project item and snapshots its
 * selection, then LoadBlocks binds the tree and Handle_Visibility_Buttons picks which bulk-select
 * controls fit the number of projects. Mouse, keyboard and context-menu handlers check or uncheck
 * BlockItem objects in place. After each change, IsValidSelection enables or disables OK. OK
 * raises OkButtonClick only for a valid selection, while Cancel first restores the snapshot and
 * then raises CancelButtonClick.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Quarinor.Bll;
using Cake.Engine;
namespace Garravik.RmsConnectionManager
{
[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
public partial class BlockSelectorTreeUserControl : UserControl
{

    private DataBaseManager db;
    private QuarinorSessionData sess;
    private QualityProjectItem qpi;
    /// <summary>
    /// Snapshot of the checked state taken in Init, restored by the Cancel path so that edits made
    /// in the tree are rolled back.
    /// </summary>
    private QualityProjectItemSelectionMemento currentSelection;
    private bool multiSelection;
    /// <summary>
    /// Filter text of the most recent search, read later by DoSearchFilterItem each time the
    /// collection view evaluates an item.
    /// </summary>
    private string lastFilter;
    private RoutedEventHandler OkButtonClickEvent;

    public event RoutedEventHandler OkButtonClick
    {
        // Lock-free subscribe: builds the combined delegate from a snapshot and publishes it only
        // if the field still holds that snapshot, retrying when another thread changed it in
        // between.
        add
        {
            RoutedEventHandler OkButtonClickEvent = null;
            RoutedEventHandler temp1, temp2;
            temp1 = this.OkButtonClickEvent;
            do
            {
                temp2 = temp1;
                OkButtonClickEvent = (RoutedEventHandler)System.Delegate.Combine(temp2, value);
                temp1 = Interlocked.CompareExchange<RoutedEventHandler>(ref this.OkButtonClickEvent, OkButtonClickEvent, temp2);
            } while (temp1 != temp2);
        }
        // Same compare-and-retry loop as add, but it removes the handler from the current
        // invocation list.
        remove
        {
            RoutedEventHandler OkButtonClickEvent = null;
            RoutedEventHandler temp1, temp2;
            temp1 = this.OkButtonClickEvent;
            do
            {
                temp2 = temp1;
                OkButtonClickEvent = (RoutedEventHandler)System.Delegate.Remove(temp2, value);
                temp1 = Interlocked.CompareExchange<RoutedEventHandler>(ref this.OkButtonClickEvent, OkButtonClickEvent, temp2);
            } while (temp1 != temp2);
        }
    }

    private RoutedEventHandler CancelButtonClickEvent;

    public event RoutedEventHandler CancelButtonClick
    {
        add
        {
            RoutedEventHandler CancelButtonClickEvent = null;
            RoutedEventHandler temp1, temp2;
            temp1 = this.CancelButtonClickEvent;
            do
            {
                temp2 = temp1;
                CancelButtonClickEvent = (RoutedEventHandler)System.Delegate.Combine(temp2, value);
                temp1 = Interlocked.CompareExchange<RoutedEventHandler>(ref this.CancelButtonClickEvent, CancelButtonClickEvent, temp2);
            } while (temp1 != temp2);
        }
        remove
        {
            RoutedEventHandler CancelButtonClickEvent = null;
            RoutedEventHandler temp1, temp2;
            temp1 = this.CancelButtonClickEvent;
            do
            {
                temp2 = temp1;
                CancelButtonClickEvent = (RoutedEventHandler)System.Delegate.Remove(temp2, value);
                temp1 = Interlocked.CompareExchange<RoutedEventHandler>(ref this.CancelButtonClickEvent, CancelButtonClickEvent, temp2);
            } while (temp1 != temp2);
        }
    }

    public BlockSelectorTreeUserControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Must run before the tree is used, because every other member reads qpi and multiSelection; a
    /// null qpi leaves the tree empty and makes IsValidSelection return true.
    /// </summary>
    public void Init(QualityProjectItem qpi, bool multiSelection = true)
    {
        this.qpi = qpi;
        this.multiSelection = multiSelection;

        if (qpi != null)
        {
            // Taken before LoadBlocks or any click, so the memento holds the selection as it was
            // when the control opened.
            currentSelection = qpi.CreateSelectionMemento();
        }

        db = qpi?.DbManager;

        LoadBlocks();
        BlockSelectorWindow.UpdateMessages(myModel);
        // Runs after LoadBlocks, because it counts the items that LoadBlocks has just bound to the
        // tree.
        Handle_Visibility_Buttons();
    }

    public void Init(QuarinorSessionData session, bool multiSelection = true)
    {
        this.sess = session;
        this.multiSelection = multiSelection;
        // The session's QualityProject goes through the other overload, which calls UpdateMessages
        // without a requirement management system; the call below then repeats it with one.
        Init(session?.QualityProject, multiSelection);
        if (session != null)
        {
            BlockSelectorWindow.UpdateMessages(myModel, session.RequirementManagementSystem);
        }
    }

    /// <summary>
    /// Clears the tree without touching qpi, so Handle_Visibility_Buttons sees zero items and hides
    /// every bulk-select control.
    /// </summary>
    public void Init_Empty()
    {
        multiSelection = true;
        ProjectsTreeView.ItemsSource = null;
        myModel.AggregatedBlockSelectionMsg = string.Empty;
        AggregatedBlockWarningGrid.Visibility = Visibility.Collapsed;
        BlockSelectorWindow.UpdateMessages(myModel);
        Handle_Visibility_Buttons();
    }

    private void Handle_Visibility_Buttons()
    {
        // One project gets the plain select-all and select-none buttons, several projects get the
        // drop-downs, and no items hides all four.
        if (ProjectsTreeView.Items.Count == 1)
        {
            SelectAll_Button.Visibility = Visibility.Visible;
            SelectNone_Button.Visibility = Visibility.Visible;
            DropDownSelectBlocks.Visibility = Visibility.Collapsed;
            DropDownUnselectBlocks.Visibility = Visibility.Collapsed;
        }
        else if (ProjectsTreeView.Items.Count > 1)
        {
            SelectAll_Button.Visibility = Visibility.Collapsed;
            SelectNone_Button.Visibility = Visibility.Collapsed;
            DropDownSelectBlocks.Visibility = Visibility.Visible;
            DropDownUnselectBlocks.Visibility = Visibility.Visible;
        }
        else
        {
            SelectAll_Button.Visibility = Visibility.Collapsed;
            SelectNone_Button.Visibility = Visibility.Collapsed;
            DropDownSelectBlocks.Visibility = Visibility.Collapsed;
            DropDownUnselectBlocks.Visibility = Visibility.Collapsed;
        }
    }

    private void DoSearch()
    {
        DoSearch(searchTextBox.Text);
    }

    /// <summary>
    /// An empty or whitespace filter restores the full project tree; otherwise the tree shows a
    /// flat list of blocks, filtered by DoSearchFilterItem.
    /// </summary>
    private void DoSearch(string filterText)
    {
        lastFilter = filterText;
        if (string.IsNullOrWhiteSpace(lastFilter) || qpi == null)
        {
            ProjectsTreeView.ItemsSource = qpi?.ProjectConnections;
        }
        else
        {
            // Only projects that already have their children loaded contribute blocks, so the
            // blocks of a project that was never loaded are not searched.
            var filteredSource = CollectionViewSource.GetDefaultView(qpi.ProjectConnections.Where(p => p.HasChildrenLoaded).SelectMany(p => p.Blocks));
            ProjectsTreeView.ItemsSource = filteredSource;
            // Setting Filter makes the view run DoSearchFilterItem once for every block in the
            // flat list.
            filteredSource.Filter = new Predicate<object>(DoSearchFilterItem);
        }

        ProjectsTreeView.UpdateLayout();
    }

    /// <summary>
    /// Case-insensitive substring match on Name; items that are neither simple nor aggregated
    /// blocks, such as separators, never pass. Example: filter "Ab" keeps a block named "TABLE"
    /// because "table" contains "ab".
    /// </summary>
    private bool DoSearchFilterItem(object item)
    {

        bool result = false;

        // l'oggetto può contenere elementi di tipo blocco, oppure un contenitore di più blocchi, oppure un contenitore diretto di blocco vero e proprio
        string filterTextLower = lastFilter.ToLower();
        if (item != null)
        {
            if (item is SimpleBlockItem || item is AggregatedBlockItem)
            {
                result = ((BlockItem)item).Name.ToLower().Contains(filterTextLower);
            }
            else if (item is ProjectConnectionItem)
            {
                // nel caso di un elemento contenitore qualsiasi
                var containerItem = (ProjectConnectionItem)item;

                // se nel contenitore sono visualizzati gli elementi di root, cioè sono espansi
                if (containerItem.HasChildrenLoaded)
                    result = containerItem.Blocks.Where(b => ((b is SimpleBlockItem || b is AggregatedBlockItem) && b.Name.ToLower().Contains(filterTextLower))).Select(b => b).Any();
            }
        }

        return result;
    }

    /// <summary>
    /// With no project given, the target comes from the tree selection: a project row is used as
    /// is, and a simple block leads to its parent. Any other selection, or none, shows the
    /// SELECT_ITEM warning.
    /// </summary>
    private void DoSelectBlocks(bool select, ProjectConnectionItem prjItem = null)
    {
        if (prjItem == null)
        {
            object selectedItem = ProjectsTreeView.SelectedItem;
            if (selectedItem != null)
            {
                if (selectedItem is ProjectConnectionItem)
                {
                    prjItem = (ProjectConnectionItem)selectedItem;
                }
                else if (selectedItem is SimpleBlockItem)
                {
                    prjItem = ((SimpleBlockItem)selectedItem).Parent;
                }
            }
        }

        if (prjItem != null)
        {
            foreach (BlockItem blockItem in prjItem.Blocks)
            {
                // Separators and aggregated blocks are skipped, so bulk selection only ever checks
                // or unchecks simple blocks.
                if (!(blockItem is BlockSeparatorItem) && !(blockItem is AggregatedBlockItem))
                    blockItem.IsChecked = select;
            }
        }
        else
        {
            MessageBox.Show(Window.GetWindow(this), Garravik.RmsConnectionManager.My.Resources.Resources.SELECT_ITEM, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    /// <summary>
    /// With several projects, only those that already have a checked block start expanded; a single
    /// project is always expanded.
    /// </summary>
    public void LoadBlocks()
    {
        if (qpi?.ProjectConnections.Count > 1)
        {
            // expand only the requirement containers having at least one block selected
            foreach (ProjectConnectionItem p in qpi?.ProjectConnections)
                p.IsExpanded = p.HasAnyBlockChecked;
        }
        else if (qpi?.ProjectConnections.Count == 1)
        {
            qpi.ProjectConnections[0].IsExpanded = true;
        }

        // The warning is shown if any project holds an aggregated block, whether or not it is
        // checked.
        if (qpi != null && qpi.ProjectConnections.Select(p => p).SelectMany(p => p.Blocks).Any(b => b is AggregatedBlockItem))
        {
            AggregatedBlockWarningGrid.Visibility = Visibility.Visible;
        }
        else
        {
            AggregatedBlockWarningGrid.Visibility = Visibility.Collapsed;
        }

        ProjectsTreeView.ItemsSource = qpi?.ProjectConnections;
    }

    /// <summary>
    /// Returns the checked blocks in project order and then block order, as a new list on each
    /// call; without a qpi it returns an empty list.
    /// </summary>
    public ReadOnlyCollection<BlockItem> GetCheckedBlocks()
    {
        var result = new List<BlockItem>();
        if (qpi != null)
        {
            foreach (var projectConnection in qpi?.ProjectConnections)
            {
                foreach (var blockItem in projectConnection.Blocks)
                    if (blockItem.IsChecked)
                        result.Add(blockItem);
            }
        }

        return result.AsReadOnly();
    }

    public bool IsSelectedValid
    {
        get
        {
            return IsValidSelection();
        }
    }

    /// <summary>
    /// Valid means either at least one simple block and no aggregated block, or exactly one
    /// aggregated block alone. Example: two simple blocks give true, one aggregated plus one simple
    /// give false, and nothing checked gives false.
    /// </summary>
    private bool IsValidSelection()
    {
        bool result = true;
        int aggregatedItemNumber = 0;
        bool simpleBlockFound = false;
        if (qpi != null)
        {
            aggregatedItemNumber = GetCheckedBlocks().Where(b => b is AggregatedBlockItem).Count();
            simpleBlockFound = GetCheckedBlocks().Any(b => b is SimpleBlockItem);
            result = (simpleBlockFound && aggregatedItemNumber == 0) || (aggregatedItemNumber == 1 && !simpleBlockFound);
        }

        return result;
    }


    /// <summary>
    /// An invalid selection swallows the click, so OkButtonClick subscribers only ever see a
    /// selection that passes IsValidSelection.
    /// </summary>
    protected virtual void OnOkButtonClicked(RoutedEventArgs e)
    {
        if (IsValidSelection())
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // after the null check is still safe to invoke.
            var ev = this.OkButtonClickEvent;
            // Raise the event

            ev?.Invoke(this, e);
        }
    }

    protected virtual void OnCancelButtonClicked(RoutedEventArgs e)
    {
        // currentSelection is only set when Init received a non-null qpi, and the restore runs
        // before subscribers are notified.
        if (currentSelection != null)
        {
            qpi.RestoreSelectionMememnto(currentSelection);
        }

        var ev = this.CancelButtonClickEvent;
        // Raise the event
        ev?.Invoke(this, e);
    }

    #region events
    // Handle and raise the event
    private void OKButton_Click(object sender, RoutedEventArgs e)
    {
        OnOkButtonClicked(e);
    }

    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        OnCancelButtonClicked(e);
    }

    private void SelectAllBlocksForSelectedProject_Click(object sender, RoutedEventArgs e)
    {
        DoSelectBlocks(true);
        if (IsValidSelection())
        {
            OKButton.IsEnabled = true;
        }
        else
        {
            OKButton.IsEnabled = false;
        }
    }

    private void SelectAllBlocks_Click(object sender, RoutedEventArgs e)
    {

        // Iterates the tree's current items; while a search shows the flat block list, none of
        // them are ProjectConnectionItem and nothing changes.
        foreach (ProjectConnectionItem p in ProjectsTreeView.Items.OfType<ProjectConnectionItem>())
            DoSelectBlocks(true, p);
        if (IsValidSelection())
        {
            OKButton.IsEnabled = true;
        }
        else
        {
            OKButton.IsEnabled = false;
        }
    }

    private void UnselectAllBlocksForSelectedProject_Click(object sender, RoutedEventArgs e)
    {
        DoSelectBlocks(false);
        if (IsValidSelection())
        {
            OKButton.IsEnabled = true;
        }
        else
        {
            OKButton.IsEnabled = false;
        }
    }

    private void UnselectAllBlocks_Click(object sender, RoutedEventArgs e)
    {

        foreach (ProjectConnectionItem p in ProjectsTreeView.Items.OfType<ProjectConnectionItem>())
            DoSelectBlocks(false, p);
        if (IsValidSelection())
        {
            OKButton.IsEnabled = true;
        }
        else
        {
            OKButton.IsEnabled = false;
        }
    }

    /// <summary>
    /// Time of the last click treated as single; it starts at DateTime.MinValue, so the first click
    /// is always single.
    /// </summary>
    private DateTime lastDateTime;

    /// <summary>
    /// Clicks within 250 ms of the last single click count as a double click. Example: a click at
    /// t=0 toggles a block on; a click at t=200 clears every block, checks the hit one and raises
    /// OK if the selection is valid, leaving exactly that block checked.
    /// </summary>
    private void TreeViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        var diff = DateTime.Now.Subtract(lastDateTime);
        if (diff.TotalMilliseconds > 250)
        {
            ManageSelectItem(e);
            e.Handled = true;
            // Only single clicks reset the timer, so a third click still inside 250 ms of the
            // first also counts as a double click.
            lastDateTime = DateTime.Now;
        }
        else
        {
            e.Handled = true;
            // OK is raised with null arguments, and only when the click actually landed on a
            // BlockItem.
            if (ManageSelectItem(e, true))
                OnOkButtonClicked(null);
        }
    }

    /// <summary>
    /// Finds the TreeViewItem under the input, focuses it, and toggles its block, or checks it on
    /// double click. Returns true only when a BlockItem was hit. Expansion is toggled for every hit
    /// row.
    /// </summary>
    private bool ManageSelectItem(InputEventArgs e, bool isDblClick = false)
    {
        bool result = false;
        if (e.OriginalSource != null)
            if (e.OriginalSource is DependencyObject)
            {
                var hitRequirement = VisualUpwardSearch<TreeViewItem>((DependencyObject)e.OriginalSource);

                if (hitRequirement != null)
                {
                    // Focus goes into the tree first when it lacks keyboard focus; the row is
                    // focused again below when it can take focus.
                    if (!ProjectsTreeView.IsKeyboardFocusWithin)
                    {
                        if (hitRequirement.Focusable)
                        {
                            hitRequirement.Focus();
                        }
                        else
                        {
                            ProjectsTreeView.Focus();
                        }
                    }

                    if (hitRequirement.Focusable)
                    {
                        hitRequirement.Focus();
                        if (typeof(BlockItem).IsAssignableFrom(hitRequirement.DataContext.GetType()))
                        {
                            // The state is read before the clear-all loop so that the toggle below
                            // flips the block's own earlier value.
                            bool isChecked = ((BlockItem)hitRequirement.DataContext).IsChecked;
                            // In single-selection mode, and on double click, every block in every
                            // project is unchecked first, so at most the hit block ends up
                            // checked.
                            if (multiSelection == false || isDblClick == true)
                            {
                                if (qpi?.ProjectConnections != null)
                                {
                                    foreach (var q in qpi?.ProjectConnections)
                                    {
                                        if (q != null)
                                        {
                                            if (q.Blocks != null)
                                            {
                                                foreach (var b in q.Blocks)
                                                {
                                                    if (b != null)
                                                    {
                                                        if (b.IsChecked)
                                                        {
                                                            b.IsChecked = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (isDblClick == true)
                            {
                                ((BlockItem)hitRequirement.DataContext).IsChecked = true;
                            }
                            else
                            {
                                ((BlockItem)hitRequirement.DataContext).IsChecked = !isChecked;
                            }

                            result = true;
                        }
                    }

                    // Done for every hit row; the two clicks of a double click toggle expansion
                    // twice, which leaves it unchanged.
                    hitRequirement.IsExpanded = !hitRequirement.IsExpanded;
                    if (IsValidSelection())
                    {
                        OKButton.IsEnabled = true;
                    }
                    else
                    {
                        OKButton.IsEnabled = false;
                    }
                }
            }

        return result;
    }

    private void TreeViewItem_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Space and Return act like a single click on the row that holds focus.
        if (e.Key == Key.Space | e.Key == Key.Return)
        {
            ManageSelectItem(e);
            e.Handled = true;
        }
    }

    /// <summary>
    /// Walks up from source until it reaches an element of type T, using the visual parent and
    /// falling back to the logical parent for elements that are not Visual or Visual3D or have no
    /// visual parent. Returns null if the root is reached first.
    /// </summary>
    public static T VisualUpwardSearch<T>(DependencyObject source) where T : DependencyObject
    {
        var parent = source;
        while (parent != null & !(parent is T))
        {
            DependencyObject parent1 = null;
            if (parent is Visual || parent is Visual3D)
                parent1 = VisualTreeHelper.GetParent(parent);

            if (parent1 == null)
            {
                parent = LogicalTreeHelper.GetParent(parent);
            }
            else
            {
                parent = parent1;
            }
        }

        return (T)parent;
    }

    private void SearchButton_Click(object sender, RoutedEventArgs e)
    {
        DoSearch();
    }

    private void searchTextBox_PreviewKeyUp(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            DoSearch();
            e.Handled = true;
        }
    }

    private void StackPanel_ContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
        // In single-selection mode the first context-menu item is hidden. The enclosing row is
        // then selected so that the selection-based handlers act on the row that was
        // right-clicked.
        if (typeof(StackPanel).IsAssignableFrom(sender.GetType()))
        {
            if (multiSelection == false)
                ((Control)((StackPanel)sender).ContextMenu.Items.GetItemAt(0)).Visibility = Visibility.Collapsed;
            else
                ((Control)((StackPanel)sender).ContextMenu.Items.GetItemAt(0)).Visibility = Visibility.Visible;
            VisualUpwardSearch<TreeViewItem>((StackPanel)sender).IsSelected = true;
        }
    }


    /// <summary>
    /// Unchecking the sort toggle calls Unsort and checking it calls Sort on the bound project
    /// item; both do nothing without a qpi.
    /// </summary>
    private void SortToggleButton_Unchecked(object sender, RoutedEventArgs e)
    {
        // unsort requirements
        if (qpi != null)
        {
            qpi.Unsort();
        }
    }

    private void SortToggleButton_Checked(object sender, RoutedEventArgs e)
    {
        // sort requirements
        if (qpi != null)
        {
            qpi.Sort();
        }
    }

    #endregion
}
}
