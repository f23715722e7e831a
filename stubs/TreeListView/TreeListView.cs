// Stand-in for the open-source WinForms TreeListView control (namespace System.Windows.Forms): a ListView in
// details view whose rows are a tree of TreeListViewItems; an item's children show, indented, while it is
// expanded (its IsExpanded, the keys Right/Left or a click left of its text switch it).
using System.Drawing;

namespace System.Windows.Forms
{
    public class TreeListView : ListView
    {
        private readonly TreeListViewItemCollection items;

        public TreeListView()
        {
            View = View.Details;
            items = new TreeListViewItemCollection(this);
        }

        /// <summary>The root items (the rows the ListView shows are these and their expanded children).</summary>
        public new TreeListViewItemCollection Items
        {
            get { return items; }
        }

        public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer
        {
            get { return items.Comparer; }
            set { items.Comparer = value; }
        }

        public new SortOrder Sorting
        {
            get { return items.SortOrder; }
            set { items.SortOrder = value; }
        }

        public TreeListViewItem GetItemAt(Point point)
        {
            return GetItemAt(point.X, point.Y) as TreeListViewItem;
        }

        /// <summary>Shows the root items and, under each expanded item, its children one level further in.</summary>
        internal void RefreshRows()
        {
            BeginUpdate();
            try
            {
                base.Items.Clear();
                foreach (TreeListViewItem item in items)
                {
                    AddRows(item);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private void AddRows(TreeListViewItem item)
        {
            item.IndentCount = item.Level;
            base.Items.Add(item);
            if (item.IsExpanded)
            {
                foreach (TreeListViewItem child in item.Items)
                {
                    AddRows(child);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (SelectedItems.Count > 0 && (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left))
            {
                ((TreeListViewItem)SelectedItems[0]).IsExpanded = e.KeyCode == Keys.Right;
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeListViewItem item = GetItemAt(e.Location);
            if (item != null && item.Items.Count > 0 && e.X < item.GetBounds(ItemBoundsPortion.Label).Left)
            {
                item.IsExpanded = !item.IsExpanded;
            }
            base.OnMouseDown(e);
        }
    }
}
