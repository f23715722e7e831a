// Stands in for org.eclipse.emf.edit.ui.provider.AdapterFactoryContentProvider of Eclipse EMF: a tree content provider
// that asks each object's ITreeItemContentProvider adapter, got from the adapter factory.
using org.eclipse.emf.common.notify;
using org.eclipse.emf.edit.provider;

namespace org.eclipse.emf.edit.ui.provider
{
	public class AdapterFactoryContentProvider
	{
		protected AdapterFactory adapterFactory;

		public AdapterFactoryContentProvider(AdapterFactory adapterFactory)
		{
			this.adapterFactory = adapterFactory;
		}

		public virtual object[] getElements(object @object)
		{
			// Returns the tree children, whereas EMF's getElements asks the
			// IStructuredItemContentProvider adapter for its elements.
			return getChildren(@object);
		}

		public virtual object[] getChildren(object @object)
		{
			ITreeItemContentProvider provider = adapt(@object);
			return provider != null ? provider.getChildren(@object).toArray() : new object[0];
		}

		public virtual bool hasChildren(object @object)
		{
			ITreeItemContentProvider provider = adapt(@object);
			return provider != null && provider.hasChildren(@object);
		}

		public virtual object getParent(object @object)
		{
			ITreeItemContentProvider provider = adapt(@object);
			return provider != null ? provider.getParent(@object) : null;
		}

		private ITreeItemContentProvider adapt(object @object)
		{
			return adapterFactory.adapt(@object, typeof(ITreeItemContentProvider)) as ITreeItemContentProvider;
		}
	}
}
