// Stands in for org.eclipse.jface.window.IShellProvider of Eclipse JFace; 020 only names it, so it has no members.
namespace org.eclipse.jface.window
{
	public interface IShellProvider
	{
	}
}
