// Stands in for org.eclipse.emf.common.notify.AdapterFactory of Eclipse EMF: gives the adapter of a model object for a type.
namespace org.eclipse.emf.common.notify
{
	public interface AdapterFactory
	{
		object adapt(object target, object type);
	}
}
