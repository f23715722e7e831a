/*
 * Handles the Libraries ribbon group: it opens the libraries and external-connectors screens,
 * relays events raised by the libraries control, and empties the current engine so it can serve as
 * a library. The screen-opening methods share one sequence. Each sets a wait cursor and busy state
 * and looks up a control cached for its button. It builds and initializes a control only when the
 * lookup gives null, pushes the control on the stack, switches to it with ChangeOption, and
 * restores idle state. Import requests from the control are routed to OnImportLib.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using System.Windows.Input;
using System.Windows.Controls;

using System.Windows.Forms.Integration;
using Cake.DomainReuser.Libraries;
using DevExpress.Xpf.Grid;
using Cake.Engine;
using Cake.Utilities;
using System.Diagnostics;
using System.Threading;
using Cake.SplashScreen.SplashScreen_v18;


namespace Cake.DomainReuser
{
	/// <summary>
	/// Interaction logic for FluentRibbonKnowledgeMANAGERMenu.xaml
	/// </summary>
	public partial class FluentRibbonKnowledgeMANAGERMenu
	{
		private void LibrariesTBLibraries_Click(object sender, RoutedEventArgs e)
		{
			LibrariesTBLibraries_Click();
		}
		/// <summary>
		/// The libraries button goes to the LibrariesUserControl_v17 screen.
		/// </summary>
		private void LibrariesTBLibraries_Click()
		{
			LibrariesTBLibraries_DevExpress();
		}

		private void LibrariesTBExternalConnectors_Click(object sender, RoutedEventArgs e)
		{
			LibrariesTBExternalConnectors_DevExpress();
		}

		private void LibrariesTBLibraries_WinForms()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			SetBusy();

			LibrariesUserControl librariesUC = GetUserControlFromStack<LibrariesUserControl>(LibrariesTBLibraries);
			if (librariesUC == null)
			{
				librariesUC = new LibrariesUserControl();
				librariesUC.Init(dataStore, false);
				// Handlers are attached only when the control is first built, so a reused control
				// is not subscribed again.
				librariesUC.WriteVerboseToFile += LibrariesUserControl_WriteVerboseToFile;
				librariesUC.RefreshThesaurusControlsAfterImport += LibrariesUserControl_RefreshThesaurusControlsAfterImport;
			}

			AddUserControlToStack(LibrariesTBLibraries, librariesUC);

			ChangeOption(librariesUC, LibrariesTBLibraries, LibrariesRTI);

			SetIdle();
			Mouse.OverrideCursor = null;
		}

		private void LibrariesTBLibraries_DevExpress()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			SetBusy();

			LibrariesUserControl_v17 librariesUC = GetWpfUserControlFromStack<LibrariesUserControl_v17>(LibrariesTBLibraries);
			if (librariesUC == null)
			{
				librariesUC = new LibrariesUserControl_v17();
				// The Init flags differ from those of the external-connectors screen (true, false,
				// false here against false, false, true there), and those flags are what set the
				// two screens apart.
				librariesUC.Init(dataStore, true, false, false, this, null);
				librariesUC.WriteVerboseToFile += LibrariesUserControl_WriteVerboseToFile;
				librariesUC.RefreshThesaurusControlsAfterImport += LibrariesUserControl_RefreshThesaurusControlsAfterImport;
				// Import and re-import requests both end in OnImportLib, with null for a new
				// import or the library to overwrite.
				librariesUC.OnImportLibraryFromFileNeeded += LibrariesUserControl_OnImportLibraryFromFileNeeded;
				librariesUC.OnReImportLibraryFromFileNeeded += LibrariesUserControl_OnReImportLibraryFromFileNeeded;
			}

			AddUserControlToStack(LibrariesTBLibraries, librariesUC);

			ChangeOption(librariesUC, LibrariesTBLibraries, LibrariesRTI);

			SetIdle();
			Mouse.OverrideCursor = null;
		}

		private void LibrariesTBExternalConnectors_DevExpress()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			SetBusy();

			// The lookup is keyed on LibrariesTBExternalConnectors, so this instance is cached
			// apart from the libraries screen even though it has the same type. It gets no verbose
			// or import handlers.
			LibrariesUserControl_v17 librariesUC = GetWpfUserControlFromStack<LibrariesUserControl_v17>(LibrariesTBExternalConnectors);
			if (librariesUC == null)
			{
				librariesUC = new LibrariesUserControl_v17();
				librariesUC.Init(dataStore, false, false, true, this, null);
			}

			AddUserControlToStack(LibrariesTBExternalConnectors, librariesUC);

			ChangeOption(librariesUC, LibrariesTBExternalConnectors, LibrariesRTI);

			SetIdle();
			Mouse.OverrideCursor = null;
		}

		private void KnowledgeImportMenuItem_Domain_Click(object sender, RoutedEventArgs e)
		{
			ImportKnowledge(true);
		}

		private void KnowledgeImportMenuItem_SAS_Click(object sender, RoutedEventArgs e)
		{
			ImportKnowledge(false);
		}

		/// <summary>
		/// Dropping these cached viewpoint controls means their next lookup finds nothing and
		/// builds a new control after the import, and the active control is refreshed now.
		/// </summary>
		private void LibrariesUserControl_RefreshThesaurusControlsAfterImport(object sender, EventArgs e)
		{
			stackUserControl.Remove(ConceptualModelTBOrganizationalViewpoint);
			stackUserControl.Remove(ConceptualModelTBPbsViewpoint);

			stackUserControlInSplitButton.Remove(ConceptualModelTBOtherThesaurusViewpoints);

			RefreshActiveUsercontrol();
		}

		private void LibrariesUserControl_OnImportLibraryFromFileNeeded(object sender, EventArgs e)
		{
			OnImportLib(null);
		}

		private void LibrariesUserControl_OnReImportLibraryFromFileNeeded(Library libraryToOverwrite)
		{
			OnImportLib(libraryToOverwrite);
		}

		private void LibrariesUserControl_WriteVerboseToFile(string verboseAsString)
		{
			Cake.Utilities.FileUtils.CreateFile_UnsavedChangesOrCopyToVerbose(verboseAsString, KM_LogFileTypeToCreate.CopyToReport);
		}

		private void LibrariesPrepareForLibraryButton_Click(object sender, RoutedEventArgs e)
		{
			LibrariesPrepareForLibraryButton_Click();
		}
		private void LibrariesPrepareForLibraryButton_Click()
		{
			bool success = false;
			System.Collections.Generic.List<Engine.Enums.EntityName> entitiesFromChangeUnits = null;
			System.Collections.Generic.List<string> libUniprefixes = null;

			// Pending engine changes block the preparation before anything is touched.
			if (dataStore.ChangesInEngine(ref entitiesFromChangeUnits, ref libUniprefixes))
			{
				MessageBox.Show(this, Properties.Resources.LIB_CANNOT_PREPARE_FOR_LIBRARY_DUE_TO_CHANGES_ON_ENGINE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				return;
			}

			try
			{
				// The engine is emptied only after a Yes. On No the finally block still runs, and
				// removing handlers that were never added does nothing in C#.
				if (MessageBox.Show(this, Properties.Resources.LIB_CONFIRMATION_TO_EMPTY_LIBRARY, this.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
				{
					// Engine process events drive the window's progress display while
					// EmptyDBAndCleanEngine runs.
					dataStore.Engine.ProcessStarted += Engine_ProcessStarted;
					dataStore.Engine.ProcessNextItem += Engine_ProcessNextItem;
					dataStore.Engine.ProcessFinished += Engine_ProcessFinished;

					Cake.SplashScreen.SplashScreen_v18.SplashScreen.ShowSplashScreen(AppType.AppTypeEnum.Administration, Properties.Resources.LIB_PREPARING_ENGINE_TO_BE_A_LIBRARY, string.Empty, string.Empty, string.Empty, string.Empty);

					Stopwatch swEmptyDbAndCleanEngine = new Stopwatch();
					dataStore.Engine.EmptyDBAndCleanEngine();
					swEmptyDbAndCleanEngine.Stop();
					success = true;

					// The splash screen is closed here, before the result message, and again in
					// finally so that the exception path also closes it.
					Cake.SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
					Thread.Sleep(250);

					if (success)
					{
						MessageBox.Show(this, Properties.Resources.LIB_PREPARE_FOR_LIBRARY_OK, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
					}
					else
					{
						MessageBox.Show(this, Properties.Resources.LIB_PREPARE_FOR_LIBRARY_ERROR, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					}
				}
			}
			catch (Exception exception)
			{
				// Any exception, including one from EmptyDBAndCleanEngine, is logged and reported
				// with the same error text.
				LogV15.GetInstance().WriteException(exception);

				MessageBox.Show(Properties.Resources.LIB_PREPARE_FOR_LIBRARY_ERROR, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			finally
			{
				dataStore.Engine.ProcessStarted -= Engine_ProcessStarted;
				dataStore.Engine.ProcessNextItem -= Engine_ProcessNextItem;
				dataStore.Engine.ProcessFinished -= Engine_ProcessFinished;
				
				Cake.SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
			}
		}

		private void LibrariesTBMyConfigurationAsLibrary_Click(object sender, RoutedEventArgs e)
		{
			LibrariesTBMyConfigurationAsLibrary_Click();
		}
	}
}
