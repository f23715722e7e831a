/*
 * Shows the change-federation configuration screen when its ribbon button is clicked. The
 * parameterless handler sets a wait cursor and busy state, then reuses a
 * GenericConfigurationUserControl cached for the button or builds one for
 * GenericConfigurationType.ChangeFederation. It pushes the control on the stack and makes it the
 * active option before restoring idle state.
 */
using System.Windows;

using System.Windows.Input;
using System.Windows.Controls;

using System.Windows.Forms.Integration;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser
{
	public partial class FluentRibbonKnowledgeMANAGERMenu
	{
		private void CF_ConfigureChangesFederationButton_Click(object sender, RoutedEventArgs e)
		{
			CF_ConfigureChangesFederationButton_Click();
		}
		private void CF_ConfigureChangesFederationButton_Click()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			SetBusy();

			GenericConfigurationUserControl changesFederationConfigurationUserControl = GetUserControlFromStack<GenericConfigurationUserControl>(CF_ConfigureChangesFederationButton);
			if (changesFederationConfigurationUserControl == null)
			{
				changesFederationConfigurationUserControl = new GenericConfigurationUserControl();
				changesFederationConfigurationUserControl.Init(dataStore, Engine.Enums.GenericConfigurationType.ChangeFederation, false, this);
			}

			AddUserControlToStack(CF_ConfigureChangesFederationButton, changesFederationConfigurationUserControl);

			ChangeOption(changesFederationConfigurationUserControl, CF_ConfigureChangesFederationButton, ConfigurationManagementRTI);

			SetIdle();
			Mouse.OverrideCursor = null;
		}
	}
}
