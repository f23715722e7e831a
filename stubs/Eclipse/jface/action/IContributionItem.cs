// Stands in for org.eclipse.jface.action.IContributionItem of Eclipse JFace; 020 only names it, so it has no members.
namespace org.eclipse.jface.action
{
	public interface IContributionItem
	{
	}
}
