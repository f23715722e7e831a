/*
 * Forwards the artifacts button's routed click to the parameterless ArtifactsTBArtifacts_Click
 * overload, dropping sender and event arguments.
 */
using System.Windows;


using Cake.Engine;
using System.Windows.Forms;
using Cake.DomainReuser.CM;

using KnowledgeManager.PL.Thesaurus;
using Cake.DomainReuser.Domain.CakeElementsWithSuperType;
using Cake.DomainReuser.Properties;

namespace Cake.DomainReuser
{
	public partial class FluentRibbonKnowledgeMANAGERMenu
	{
		private void ArtifactsTBArtifacts_Click(object sender, RoutedEventArgs e)
		{
			ArtifactsTBArtifacts_Click();
		}
	}
}
