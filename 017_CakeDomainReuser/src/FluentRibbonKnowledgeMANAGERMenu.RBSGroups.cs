/*
 * Opens the RBS tasks screen in the inference ribbon tab with the same wait-cursor, busy, stack
 * and ChangeOption sequence as the other screens. It reuses the control returned by
 * GetRbsTasksControlIfCreated or builds a new one initialized for RQSApp.Admin.
 */
using System.Windows;
using System.Windows.Input;


using Core.Enums;

namespace Cake.DomainReuser
{
	public partial class FluentRibbonKnowledgeMANAGERMenu
	{
		private void LibrariesTBRBSTasks_Click(object sender, RoutedEventArgs e)
		{
			LibrariesTBRBSTasks_Click();
		}
		private void LibrariesTBRBSTasks_Click()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			SetBusy();

			RBS.PL.RBS.Tasks.RBS_TasksUserControl_Winforms rbsMainUserControl = GetRbsTasksControlIfCreated();
			if (rbsMainUserControl == null)
			{
				rbsMainUserControl = new RBS.PL.RBS.Tasks.RBS_TasksUserControl_Winforms();
				rbsMainUserControl.Init(dataStore, RQSApp.Admin);
			}
			
			AddUserControlToStack(LibrariesTBRBSGroups, rbsMainUserControl);

			ChangeOption(rbsMainUserControl, LibrariesTBRBSTasks, InferenceRibbonTabItem);

			SetIdle();
			Mouse.OverrideCursor = null;
		}
	}
}
