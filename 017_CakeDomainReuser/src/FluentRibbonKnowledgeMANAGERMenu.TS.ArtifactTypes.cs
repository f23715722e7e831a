/*
 * Opens the artifact types screen in the artifacts tab. When no
 * CakeElementWithSuperTypeUserControl is cached for the WPF artifact types button, it builds an
 * ArtifactTypesHierarchyUserControl on the AA_SAS thesaurus. It wraps that control in a
 * configuration titled CM_ENTITY_ARTIFACTTYPES and initializes the outer control with it.
 */
using System.Windows;
using System.Windows.Input;


using Cake.Engine;
using Cake.DomainReuser.CM;

using KnowledgeManager.PL.Thesaurus;
using Cake.DomainReuser.Domain.CakeElementsWithSuperType;
using Cake.DomainReuser.Configuration.Configuration.ArtifactTypes;
using Cake.DomainReuser.Properties;

namespace Cake.DomainReuser
{
	public partial class FluentRibbonKnowledgeMANAGERMenu
	{
		private void ArtifactsNewTBArtifactTypes_Click(object sender, RoutedEventArgs e)
		{
			ArtifactsNewTBArtifactTypes_Click();
		}
		private void ArtifactsNewTBArtifactTypes_Click()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			SetBusy();

			CakeElementWithSuperTypeUserControl artifactTypesUserControl = GetWpfUserControlFromStack<CakeElementWithSuperTypeUserControl>(ArtifactsTBArtifactTypesWPF);
			if (artifactTypesUserControl == null)
			{
				// The hierarchy control is initialized before the configuration is built, and it
				// reaches the outer control only through that configuration object.
				ArtifactTypesHierarchyUserControl artifactTypesHierarchyUserControl = new ArtifactTypesHierarchyUserControl();
				artifactTypesHierarchyUserControl.Init(EnumThesaurusSelector.AA_SAS, dataStore, false);
				CakeElementWithSuperTypeUserControlConfiguration userControlConfiguration = new CakeElementWithSuperTypeUserControlConfiguration(Cake.DomainReuser.Properties.Resources.CM_ENTITY_ARTIFACTTYPES, string.Empty,
					false, false, false, artifactTypesHierarchyUserControl, true, true);

				artifactTypesUserControl = new CakeElementWithSuperTypeUserControl();
				artifactTypesUserControl.Init(userControlConfiguration);
			}

			AddUserControlToStack(ArtifactsTBArtifactTypesWPF, artifactTypesUserControl);

			ChangeOption(artifactTypesUserControl, ArtifactsTBArtifactTypesWPF, ArtifactsRTI);

			SetIdle();
			Mouse.OverrideCursor = null;
		}
	}
}
