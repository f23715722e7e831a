// Stand-in for the open-source TreeListView control's item (namespace System.Windows.Forms): a ListViewItem with
// child items, a level in the tree and an expanded state.
namespace System.Windows.Forms
{
    public class TreeListViewItem : ListViewItem
    {
        private readonly TreeListViewItemCollection items;
        private bool isExpanded;

        public TreeListViewItem()
        {
            items = new TreeListViewItemCollection(this);
        }

        /// <summary>The child items.</summary>
        public TreeListViewItemCollection Items
        {
            get { return items; }
        }

        internal TreeListViewItem ParentItem { get; set; }

        internal TreeListView TreeListView { get; set; }

        /// <summary>0 for a root item, one more for each parent above it.</summary>
        public int Level
        {
            get { return ParentItem == null ? 0 : ParentItem.Level + 1; }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;
                    TreeListView owner = OwnerTree;
                    if (owner != null)
                    {
                        owner.RefreshRows();
                    }
                }
            }
        }

        internal TreeListView OwnerTree
        {
            get { return ParentItem == null ? TreeListView : ParentItem.OwnerTree; }
        }
    }
}
