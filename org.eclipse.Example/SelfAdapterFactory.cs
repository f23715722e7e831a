using org.eclipse.emf.common.notify;

namespace org.eclipse.Example
{
	/// <summary>Adapts a model object that is its own adapter to that adapter.</summary>
	public sealed class SelfAdapterFactory : AdapterFactory
	{
		public object adapt(object target, object type)
		{
			return ((System.Type)type).IsInstanceOfType(target) ? target : null;
		}
	}
}
