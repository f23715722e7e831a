// Stands in for org.eclipse.ui.IPageService of Eclipse (the workbench); 020 only names it, so it has no members.
namespace org.eclipse.ui
{
	public interface IPageService
	{
	}
}
