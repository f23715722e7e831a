/*
 * Checks the content provider on a three-level chain of nodes. The tests expect a node's children
 * and elements to be its container, a root to have none, and the parent always to be null. The
 * editor argument must be a PropertyEditor or null.
 */
using org.eclipse.opencert.infra.properties.property.presentation;
using org.eclipse.Example;
using Xunit;

namespace org.eclipse.Tests
{
	public class PropertyEditorContentProviderTests
	{
		private readonly TreeNode root = new TreeNode(null);

		private readonly TreeNode child;

		private readonly TreeNode leaf;

		private readonly PropertyEditorContentProvider provider = new PropertyEditorContentProvider(new PropertyEditor(), new SelfAdapterFactory());

		/// <summary>
		/// The chain is built in the constructor because child and leaf depend on root; xUnit runs
		/// it again for every test.
		/// </summary>
		public PropertyEditorContentProviderTests()
		{
			child = new TreeNode(root);
			leaf = new TreeNode(child);
		}

		[Fact]
		public void ChildrenAndElementsAreTheContainer()
		{
			Assert.Equal(new object[] { child }, provider.getChildren(leaf));
			Assert.Equal(new object[] { root }, provider.getElements(child));
			Assert.True(provider.hasChildren(leaf));
			Assert.Null(provider.getParent(leaf));
		}

		[Fact]
		public void TheRootHasNoChildren()
		{
			Assert.Empty(provider.getChildren(root));
			Assert.Empty(provider.getElements(root));
			Assert.False(provider.hasChildren(root));
		}

		[Fact]
		public void AnEditorOfAnotherClassIsRefused()
		{
			Assert.Throws<java.lang.ClassCastException>(() => new PropertyEditorContentProvider(new object(), new SelfAdapterFactory()));
			// A null editor is accepted, unlike an object of another class.
			Assert.NotNull(new PropertyEditorContentProvider(null, new SelfAdapterFactory()));
		}
	}
}
