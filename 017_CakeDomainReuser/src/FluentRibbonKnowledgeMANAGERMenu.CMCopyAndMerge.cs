/*
 * Runs the configuration-management copy and merge actions of the ribbon menu window. Each of the
 * three actions first asks dataStore.ChangesInEngine whether the current engine holds pending
 * changes, and stops with a message if it does, so no copy or merge starts from unsaved state. One
 * copy path hands off to a CopyDatabaseController wizard whose status and progress events feed
 * this window's handlers. The other picks a second engine through the connection form and calls
 * CM_Copy_NO_USAR on it. The merge path builds a target engine from a chosen baseline, wires its
 * process events to the window for the merge, and unhooks them in a finally block.
 */
using Cake.ThesaurusLibrary;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using Fluent;
using Cake.DomainReuser.BLL;
using System.Windows.Forms.Integration;
using System.Windows.Threading;
using Cake.DomainReuser;
using Cake.Engine;
using Cake.Utilities;

namespace Cake.DomainReuser
{
	public partial class FluentRibbonKnowledgeMANAGERMenu
	{
		/// <summary>
		/// Only an OK result from the wizard counts as success; any other result, a cancel
		/// included, shows the copy error message.
		/// </summary>
		private void CM_Copy_UsingCopyEntities()
		{
			List<Engine.Enums.EntityName> entitiesFromChangeUnits = null;
			List<string> libUniprefixes = null;

			// The ref lists go in as null, and only the boolean answer decides whether the copy
			// may start.
			if (dataStore.ChangesInEngine(ref entitiesFromChangeUnits, ref libUniprefixes))
			{
				MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CM_CANNOT_COPY_DUE_TO_CHANGES_ON_ENGINE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				return;
			}

			try
			{
				Configuration.Configuration.CopyDatabase.CopyDatabaseController copyDatabaseController = null;
				copyDatabaseController = new Configuration.Configuration.CopyDatabase.CopyDatabaseController(dataStore, this);
				// The handlers are attached before the wizard opens, so status and progress
				// updates reach the window while it runs.
				copyDatabaseController.SetStatus += CopyController_SetStatus;
				copyDatabaseController.InitializeProgressBar += CopyController_InitializeProgressBar;
				copyDatabaseController.NextProgressBarValue += CopyController_NextProgressBarValue;
				copyDatabaseController.FinalizeProgressBar += CopyController_FinalizeProgressBar;

				System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;
				result = copyDatabaseController.CM_CopyCompleteDeletingTargetDb_ShowWizard();

				if (result == System.Windows.Forms.DialogResult.OK)
				{
					MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CM_COPY_OK, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				}
				else
				{
					MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CM_COPY_ERROR, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
			}
			catch (Exception exception)
			{
				// Exceptions from building the controller or running the wizard are logged and
				// reported as a generic copy failure, in a box with no owner window, unlike the
				// others here.
				LogV15.GetInstance().WriteException(exception);

				MessageBox.Show(Cake.DomainReuser.Properties.Resources.CM_CANNOT_COPY, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
		}

		private void CM_Copy_EnPruebas()
		{
			List<Engine.Enums.EntityName> entitiesFromChangeUnits = null;
			List<string> libUniprefixes = null;

			if (dataStore.ChangesInEngine(ref entitiesFromChangeUnits, ref libUniprefixes))
			{
				MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CM_CANNOT_COPY_DUE_TO_CHANGES_ON_ENGINE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				return;
			}

			Cake.Engine.CAKEEngine newEngine = null;
			System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;
			bool change = false;
			RqsConnectionsDataSet.RqsConnectionsRow newConnectionRow = null;

			// newEngine, result, change and newConnectionRow come back through ref; only result is
			// checked, and a non-OK result ends the method with no message.
			Program.GetAnotherEngineFromNewConnectionForm(this, true, false, false, false, dataStore.Engine, true, true, ref newEngine, ref result, ref change, ref newConnectionRow, 0, 0, Core.Enums.RQSApp.Admin);

			if (result == System.Windows.Forms.DialogResult.OK)
			{
				bool copyResult = false;
				string issueToReport = string.Empty;

				// On failure the engine fills issueToReport, which is inserted into the
				// CM_COPY_ERROR_FORMAT text.
				copyResult = dataStore.Engine.CM_Copy_NO_USAR(newEngine, ref issueToReport);

				if (copyResult)
				{
					MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CM_COPY_OK, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				}
				else
				{
					string message = string.Format(Cake.DomainReuser.Properties.Resources.CM_COPY_ERROR_FORMAT, issueToReport);
					MessageBox.Show(this, message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
			}
		}

		private void CM_Merge()
		{
			List<Engine.Enums.EntityName> entitiesFromChangeUnits = null;
			List<string> libUniprefixes = null; 

			if (dataStore.ChangesInEngine(ref entitiesFromChangeUnits, ref libUniprefixes))
			{
				MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CM_CANNOT_MERGE_DUE_TO_CHANGES_ON_ENGINE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				return;
			}

			// The selector is initialized with dataStore before it is shown; cancelling it ends
			// the merge with no message.
			CM.Selector.SelectOntologyBaseline selectOntologyBaseline = new CM.Selector.SelectOntologyBaseline();
			selectOntologyBaseline.Init(dataStore);

			if (selectOntologyBaseline.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				Cake.Engine.CAKEEngine engineTarget = null;
				try
				{
					bool ok;
					string issueToReport = string.Empty;

					// If this returns false or leaves engineTarget null, nothing is merged and no
					// message is shown.
					ok = dataStore.Engine.CM_PrepareEngineFromBaselineId(selectOntologyBaseline.SelectedBaselineId, ref engineTarget, ref issueToReport);

					if (ok && engineTarget != null)
					{
						// Hooking the target's process events lets the window show progress while
						// CM_Merge runs.
						engineTarget.ProcessStarted += Engine_ProcessStarted;
						engineTarget.ProcessNextItem += Engine_ProcessNextItem;
						engineTarget.ProcessFinished += Engine_ProcessFinished;

						ok = dataStore.Engine.CM_Merge(engineTarget, ref issueToReport);

						if (ok)
						{
							MessageBox.Show(this, Cake.DomainReuser.Properties.Resources.CM_MERGE_OK_FORMAT, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
						}
						else
						{
							string msg = string.Format(Cake.DomainReuser.Properties.Resources.CM_MERGE_ERROR_FORMAT, issueToReport);
							MessageBox.Show(this, msg, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
						}
					}
				}
				catch (Exception exception)
				{
					LogV15.GetInstance().WriteException(exception);

					MessageBox.Show(Cake.DomainReuser.Properties.Resources.CM_CANNOT_MERGE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
				finally
				{
					// The null check skips unhooking when preparation produced no engine, for
					// example when it threw.
					if (engineTarget != null)
					{
						engineTarget.ProcessStarted -= Engine_ProcessStarted;
						engineTarget.ProcessNextItem -= Engine_ProcessNextItem;
						engineTarget.ProcessFinished -= Engine_ProcessFinished;
					}
				}
			}
		}
	}
}
