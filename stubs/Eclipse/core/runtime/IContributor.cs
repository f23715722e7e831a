// Stands in for org.eclipse.core.runtime.IContributor of Eclipse (core runtime); 020 only names it, so it has no members.
namespace org.eclipse.core.runtime
{
	public interface IContributor
	{
	}
}
