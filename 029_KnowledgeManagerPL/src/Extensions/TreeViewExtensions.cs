using System.Windows.Controls;

namespace KnowledgeManager.PL.Extensions
{
    public static class TreeViewExtensions
    {
        /// <summary>
        /// Scrolls the tree to its selected item (the item's container among those the tree has made).
        /// </summary>
        public static void BringSelectedIntoView(this TreeView treeView)
        {
            if (treeView == null || treeView.SelectedItem == null)
            {
                return;
            }
            TreeViewItem container = FindContainer(treeView, treeView.SelectedItem);
            if (container != null)
            {
                container.BringIntoView();
            }
        }

        private static TreeViewItem FindContainer(ItemsControl parent, object item)
        {
            TreeViewItem container = parent.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
            if (container != null)
            {
                return container;
            }
            foreach (object child in parent.Items)
            {
                TreeViewItem childContainer = parent.ItemContainerGenerator.ContainerFromItem(child) as TreeViewItem;
                if (childContainer != null)
                {
                    container = FindContainer(childContainer, item);
                    if (container != null)
                    {
                        return container;
                    }
                }
            }
            return null;
        }
    }
}
