// Stand-in for the open-source TreeListView control's item collection (namespace System.Windows.Forms): the
// root items of a TreeListView or the children of an item, kept in the order of their comparer unless sorting
// is off; a change shows again in the owning TreeListView.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Forms
{
    public class TreeListViewItemCollection : IEnumerable
    {
        private readonly List<TreeListViewItem> items = new List<TreeListViewItem>();
        private readonly TreeListView treeListView;
        private readonly TreeListViewItem owner;
        private TreeListViewItemCollectionComparer comparer = new TreeListViewItemCollectionComparer();
        private bool sortable = true;
        private SortOrder sortOrder = SortOrder.None;

        internal TreeListViewItemCollection(TreeListView treeListView)
        {
            this.treeListView = treeListView;
        }

        internal TreeListViewItemCollection(TreeListViewItem owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public TreeListViewItemCollectionComparer Comparer
        {
            get { return comparer; }
            set
            {
                comparer = value ?? new TreeListViewItemCollectionComparer();
                Sort();
            }
        }

        /// <summary>False keeps the items in the order they were added, whatever the sort order.</summary>
        public bool Sortable
        {
            get { return sortable; }
            set
            {
                sortable = value;
                Sort();
            }
        }

        public SortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                Sort();
            }
        }

        /// <summary>Sets the sort order of this collection and of the children's collections below it.</summary>
        public SortOrder SortOrderRecursively
        {
            get { return sortOrder; }
            set
            {
                SortOrder = value;
                foreach (TreeListViewItem item in items)
                {
                    item.Items.SortOrderRecursively = value;
                }
            }
        }

        public int Add(TreeListViewItem item)
        {
            item.ParentItem = owner;
            item.TreeListView = treeListView;
            items.Add(item);
            Sort();
            return items.IndexOf(item);
        }

        public void Clear()
        {
            foreach (TreeListViewItem item in items)
            {
                item.ParentItem = null;
                item.TreeListView = null;
            }
            items.Clear();
            Changed();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        private void Sort()
        {
            if (sortable && sortOrder != SortOrder.None)
            {
                comparer.SortOrder = sortOrder;
                items.Sort(comparer.Compare);
            }
            Changed();
        }

        private void Changed()
        {
            TreeListView tree = owner == null ? treeListView : owner.OwnerTree;
            if (tree != null && (owner == null || owner.IsExpanded))
            {
                tree.RefreshRows();
            }
        }

        /// <summary>Orders items by the text of one column, ascending or descending.</summary>
        public class TreeListViewItemCollectionComparer : IComparer
        {
            public int Column { get; set; }

            public SortOrder SortOrder { get; set; }

            public int Compare(object x, object y)
            {
                int result = string.Compare(ColumnText((ListViewItem)x), ColumnText((ListViewItem)y), StringComparison.CurrentCulture);
                return SortOrder == SortOrder.Descending ? -result : result;
            }

            private string ColumnText(ListViewItem item)
            {
                return Column < item.SubItems.Count ? item.SubItems[Column].Text : string.Empty;
            }
        }
    }
}
