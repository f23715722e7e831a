// Stands in for org.eclipse.ui.services.IServiceLocator of Eclipse (the workbench); 020 only names it, so it has no members.
namespace org.eclipse.ui.services
{
	public interface IServiceLocator
	{
	}
}
