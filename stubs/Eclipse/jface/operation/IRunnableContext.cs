// Stands in for org.eclipse.jface.operation.IRunnableContext of Eclipse JFace; 020 only names it, so it has no members.
namespace org.eclipse.jface.operation
{
	public interface IRunnableContext
	{
	}
}
