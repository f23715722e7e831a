// Stands in for org.eclipse.jface.action.MenuManager of Eclipse JFace; 020 only names it, so it has no members.
namespace org.eclipse.jface.action
{
	public class MenuManager
	{
	}
}
