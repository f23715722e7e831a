/*
 * Puts the term-tag tree inside a group box and exposes it to a host through the
 * CM_ICakeElementUserControl members. CM_InitForCM attaches the load and expand handlers, picks
 * the item template, trims the context menu and sets the header. CM_LoadData then binds the
 * elements and filters the view down to root tags. The bound view and the filtering flag are
 * shared state: ChangeTemplateForFiltering swaps templates and reapplies the filter, while
 * SetCount reaches the counter only while filtering is on. Selection changes and the
 * view-differences menu item are passed on as events with null args, and tree items are colored as
 * their containers appear.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cake.DomainReuser.Domain.LightOntology.TermTags
{
    public partial class TermTagsHierarchyWithGroupbox : UserControl, Cake.Utilities.CM.CM_ICakeElementUserControl
    {
        private Cake.Engine.CAKEEngine _engineForItemsCount;
        /// <summary>
        /// Set by CM_LoadData; while it is null, ApplyFilterRootInTermTagsView does nothing.
        /// </summary>
        private ICollectionView _view;
        private bool _filterEnabled;

        public event EventHandler CM_CakeElementChanged;
        public event Cake.Utilities.CM.CM_ICakeElementUserControl.DiffEventHandler CM_ViewDiffDetails;

        /// <summary>
        /// This control has no DevExpress grid or DataGrid, so those members return null and only
        /// WPFTreeView gives the host a real control.
        /// </summary>
        public DevExpress.Xpf.Grid.GridControl DevExpressGridControl
        {
            get { return null; }
        }

        public DevExpress.Xpf.Grid.GridControl[] AdditionalDevExpressGridControls
        {
            get {  return null; }
        }

        public System.Windows.Controls.DataGrid WPFDataGrid
        {
            get { return null; }
        }

        public System.Windows.Controls.TreeView WPFTreeView
        {
            get { return termTagsUserControl.TermTagsHierarchyWPF; }
        }

        public TermTagsHierarchyWithGroupbox()
        {
            InitializeComponent();
            // Attached at construction, so selection and menu events are passed on even before
            // CM_InitForCM runs.
            termTagsUserControl.CM_ViewDifferencesMenuItem.Click += CM_ViewDifferencesMenuItem_Click;
            termTagsUserControl.TermTagsHierarchyWPF.SelectedItemChanged += TermTagsHierarchyWPF_SelectedItemChanged;
        }

        public void CM_SetAdditionalInfo(Cake.Engine.CAKEEngine engineForItemsCount)
        {
            _engineForItemsCount = engineForItemsCount;
        }

        public bool CM_InitForCM(string groupboxHeader)
        {
            bool result = false;

            termTagsUserControl.TermTagsHierarchyWPF.Loaded += TermTagsHierarchyWPF_Loaded;
            // Registered on the TreeView itself, the bubbling ExpandedEvent from any nested
            // TreeViewItem reaches this handler, so one registration covers every level.
            termTagsUserControl.TermTagsHierarchyWPF.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(TermTagsHierarchyWPF_Expanded));
            ContextMenuForCM();

            HierarchicalDataTemplate template = (HierarchicalDataTemplate)termTagsUserControl.TermTagsHierarchyWPF.FindResource("HierachicalDataTemplateView");
            // This is the same template that ChangeTemplateForFiltering restores when filtering is
            // turned off.
            if (template != null) termTagsUserControl.TermTagsHierarchyWPF.ItemTemplate = template;

            CM_ChangeGroupboxHeader(groupboxHeader);

            // Every path that gets here returns true.
            result = true;

            return result;
        }

        public ICollectionView CM_LoadData(ObservableCollection<Cake.Engine.CMElement> data)
        {
            _view = KnowledgeManager.PL.Extensions.DatagridWPFExtensions.LoadDatasInTree(termTagsUserControl.TermTagsHierarchyWPF, data, "DescriptionFormat");

            ApplyFilterRootInTermTagsView();

            return _view;
        }

        private void ApplyFilterRootInTermTagsView()
        {
            if (_view != null)
            {
                int count = 0;
                // The count grows for every Term_Tag the predicate sees, root or not. With three
                // tags of which one is a root, the view keeps one while the count reaches three.
                _view.Filter = new Predicate<object>(obj =>
                {
                    Cake.Engine.Term_Tag termTag = obj as Cake.Engine.Term_Tag;
                    if (termTag != null)
                    {
                        count++;
                        // A tag counts as kept only when its GenericTerm_Tag_Simple is the tag
                        // itself.
                        return termTag.GenericTerm_Tag_Simple == termTag;
                    }
                    return false;
                });

                // The counter receives whatever count reached while the predicate ran during the
                // Filter assignment.
                termTagsUserControl.TermTagsHierarchyCounter = count;
            }
        }

        public void CM_SetFirstRowAsSelected()
        {
            // do nothing
        }

        public void CM_ChangeGroupboxHeader(string newGroupboxHeader)
        {
            // A null, empty or whitespace header is ignored and the current header stays.
            if (!string.IsNullOrWhiteSpace(newGroupboxHeader)) GroupboxHeader.Header = newGroupboxHeader;
        }

        public bool NeedsAdditionalFiltering
        {
            get { return true; }
        }

        public bool ElementIsValid(Cake.Engine.CAKEElement element)
        {
            bool result = false;

            if (element != null && element is Cake.Engine.Term_Tag)
            {
                // Uses the same self-generic test as the view filter, so the filter and this check
                // agree; null and other element types give false.
                result = ((Cake.Engine.Term_Tag)element).GenericTerm_Tag_Simple == element;
            }

            return result;
        }

        public bool NeedsChangingTemplateForFiltering
        {
            get { return true; }
        }

        public void ChangeTemplateForFiltering(bool filterEnabled)
        {
            _filterEnabled = filterEnabled;

            if (_filterEnabled)
            {
                Dictionary<string, bool> expandedStateRoot = null;
                // When filtering is turned on, the tree's expanded state is saved through the
                // extension helpers before the filtering template replaces the hierarchical one.
                KnowledgeManager.PL.Extensions.DatagridWPFExtensions.CreateSaveStructureForTree(ref expandedStateRoot);

                KnowledgeManager.PL.Extensions.DatagridWPFExtensions.SaveTreeState(termTagsUserControl.TermTagsHierarchyWPF, ref expandedStateRoot);

                termTagsUserControl.TermTagsHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)termTagsUserControl.TermTagsHierarchyWPF.FindResource("FilteringDataTemplateTreeView");
            }
            else
            {
                termTagsUserControl.TermTagsHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)termTagsUserControl.TermTagsHierarchyWPF.FindResource("HierachicalDataTemplateView");
            }

            // In both branches the root filter is applied again, which also resets the counter.
            ApplyFilterRootInTermTagsView();
        }

        public void SetCount(int count)
        {
            // With filtering off, the value is dropped and the counter keeps the count set by the
            // root filter.
            if (_filterEnabled) termTagsUserControl.TermTagsHierarchyCounter = count;
        }

        private void TermTagsHierarchyWPF_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The host gets null args, so the event carries neither the old item nor the new one.
            if (CM_CakeElementChanged != null) CM_CakeElementChanged(this, null);
        }

        private void CM_ViewDifferencesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (CM_ViewDiffDetails != null) CM_ViewDiffDetails(this, null);
        }

        private void TermTagsHierarchyWPF_Loaded(object sender, RoutedEventArgs e)
        {
            // After loading, only top-level containers exist; they are colored here, and deeper
            // levels are colored by the expand handler.
            if (termTagsUserControl.TermTagsHierarchyWPF.Items != null)
            {
                var op = default(DependencyObject);

                foreach (Cake.Engine.Term_Tag item in termTagsUserControl.TermTagsHierarchyWPF.Items)
                {
                    op = termTagsUserControl.TermTagsHierarchyWPF.ItemContainerGenerator.ContainerFromItem(item);
                    if (op != null && op is TreeViewItem) CM.Generic.CM_Diff_GenericWindow.WPFTreeView_LoadingColor((TreeViewItem) op);
                }
            }
        }

        void TermTagsHierarchyWPF_Expanded(object sender, RoutedEventArgs args)
        {
            if (args.OriginalSource is TreeViewItem)
            {
                TreeViewItem parentTreeViewItem = args.OriginalSource as TreeViewItem;

                if (parentTreeViewItem != null)
                {
                    // Child containers do not exist yet when Expanded fires, so coloring waits
                    // until the generator reports ContainersGenerated.
                    parentTreeViewItem.ItemContainerGenerator.StatusChanged += 
                        (object o, EventArgs e) => 
                    {
                        if (parentTreeViewItem.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated && parentTreeViewItem.Items != null && parentTreeViewItem.Items.Count > 0)
                        {
                            TreeViewItem childItem = null;

                            foreach (var item in parentTreeViewItem.Items)
                            {
                                childItem = (TreeViewItem)parentTreeViewItem.ItemContainerGenerator.ContainerFromItem(item);
                                if (childItem != null)
                                {
                                    CM.Generic.CM_Diff_GenericWindow.WPFTreeView_LoadingColor(childItem);
                                }
                            }
                        }
                    };
                }
            }
        }

        private void ContextMenuForCM()
        {
            if (termTagsUserControl.TermTagsHierarchyContextMenu != null)
            {
                KnowledgeManager.PL.Extensions.DatagridWPFExtensions.SetVisibilityAsCollapsedForEveryItem(termTagsUserControl.TermTagsHierarchyContextMenu); // by default, every MenuItem is collapsed
            }

            // Of the collapsed context-menu items, only the view-differences item is made visible
            // again.
            termTagsUserControl.CM_ViewDifferencesMenuItem.Visibility = Visibility.Visible;
        }
    }
}
