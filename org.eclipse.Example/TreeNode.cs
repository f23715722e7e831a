using org.eclipse.emf.edit.provider;

namespace org.eclipse.Example
{
	/// <summary>A model object of a small tree that is its own tree item provider.</summary>
	public sealed class TreeNode : ITreeItemContentProvider
	{
		private readonly java.util.ArrayList children = new java.util.ArrayList(2);

		public TreeNode(TreeNode parent)
		{
			Parent = parent;
			parent?.children.add(this);
		}

		public TreeNode Parent { get; }

		public java.util.Collection getChildren(object @object)
		{
			return children;
		}

		public bool hasChildren(object @object)
		{
			return !children.isEmpty();
		}

		public object getParent(object @object)
		{
			return Parent;
		}
	}
}
