// Stands in for org.eclipse.emf.edit.provider.ITreeItemContentProvider of Eclipse EMF: the tree view of a model object,
// as far as AdapterFactoryContentProvider asks it.
namespace org.eclipse.emf.edit.provider
{
	public interface ITreeItemContentProvider
	{
		java.util.Collection getChildren(object @object);

		bool hasChildren(object @object);

		object getParent(object @object);
	}
}
