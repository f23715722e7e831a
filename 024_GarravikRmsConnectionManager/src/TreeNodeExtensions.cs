namespace Garravik.RmsConnectionManager
{
    internal static class TreeNodeExtensions
    {
        /// <summary>
        /// Inserts newNode before the first child whose Name is greater, ignoring case. For
        /// children "a/", "c/" and a new node "B/", it lands at index 1. Returns false only when
        /// either node is null.
        /// </summary>
        public static bool AddSortedTreeNode(this System.Windows.Forms.TreeNode node, System.Windows.Forms.TreeNode newNode)
        {
            bool returnValue = false;
            if ((node != null) && (newNode != null))
            {
                bool inserted = false;
                int sortedInsertionIndex = 0;
                while ((!inserted) && (sortedInsertionIndex < node.Nodes.Count))
                {
                    inserted = (string.Compare(node.Nodes[sortedInsertionIndex].Name, newNode.Name, true) > 0);
                    if (inserted)
                    {
                        node.Nodes.Insert(sortedInsertionIndex, newNode);
                    }
                    else
                    {
                        sortedInsertionIndex += 1;
                    }
                }
                if (!inserted)
                {
                    node.Nodes.Add(newNode);
                    inserted = true;
                }
                returnValue = inserted;
            }
            return returnValue;
        }
    }
}
