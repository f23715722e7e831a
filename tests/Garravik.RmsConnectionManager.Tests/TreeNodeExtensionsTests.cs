/*
 * Checks that AddSortedTreeNode keeps the Names of a WinForms node's children in case-insensitive
 * order and refuses a null node with false.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Garravik.RmsConnectionManager.Tests
{
    public class TreeNodeExtensionsTests
    {
        [Fact]
        public void ProjectNodesAreInsertedInTheOrderOfTheirNamesIgnoringCase()
        {
            TreeNode root = new TreeNode();
            root.Nodes.Add(new TreeNode { Name = "a/" });
            root.Nodes.Add(new TreeNode { Name = "c/" });

            // B lands between a and c only because case is ignored.
            Assert.True(root.AddSortedTreeNode(new TreeNode { Name = "B/" }));
            Assert.True(root.AddSortedTreeNode(new TreeNode { Name = "z/" }));

            Assert.Equal(new[] { "a/", "B/", "c/", "z/" }, root.Nodes.Cast<TreeNode>().Select(node => node.Name));
            Assert.False(root.AddSortedTreeNode(null));
        }
    }
}
