/*
 * Imports a library file into the current engine, either as a new library or over an existing one,
 * and supplies helpers for a default library name and status notifications. OnImportLib takes a
 * file from an open dialog and uncompresses it into a temporary SQLite database. It loads a
 * separate import engine from that database, reads its library definition, and calls ImportLibrary
 * or OverwriteLibrary on dataStore.Engine. While subscribed,
 * AppendEngineNotification_ImportLibrary passes progress to the status bar. The finally block
 * restores cursor and status, unsubscribes, disposes the import engine and deletes the
 * uncompressed file, whichever path the import took.
 */
using Cake.Indexer;
using Cake.DomainReuser.Libraries;
using System;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Cake.Engine;
using Cake.SplashScreen.SplashScreen_v18;
using KnowledgeManager.PL.Thesaurus;
using System.Diagnostics;
using System.Windows.Controls;
using Cake.DomainReuser;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser
{
	public partial class FluentRibbonKnowledgeMANAGERMenu
	{
		private void ImportLibraryButton_Click(object sender, RoutedEventArgs e)
		{
			OnImportLib(null);
		}

		/// <summary>
		/// A null libraryToOverwrite means a new import; otherwise the user must confirm the
		/// overwrite first. Cancelling the file dialog returns with nothing done.
		/// </summary>
		private void OnImportLib(Library libraryToOverwrite)
		{
			System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
			ofd.Filter = LIB_SAVEAS_FILTER;
			if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				string uncompressedLibFile = string.Empty;

				Cake.Engine.CAKEEngine importEngine = null;
				try
				{
					Mouse.OverrideCursor = Cursors.Wait;

					SetStatus(Properties.Resources.LoadingLibrary);

					string libFile = ofd.FileName;

					// The file is uncompressed before the overwrite question, so a No answer still
					// leaves a temporary file, which the finally block deletes.
					Cake.Engine.SevenZipBase.UncompressFile(libFile, "tmp", out uncompressedLibFile);

					bool importLib = false;
					if (libraryToOverwrite != null)
					{
						// Yes is the default button; any other answer leaves importLib false and
						// goes straight to cleanup.
						if (MessageBox.Show(this, string.Format(Properties.Resources.OVERRIDE_LIBRARY_QUESTION_FORMAT, libraryToOverwrite.LibUri, libFile), 
							Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
						{
							importLib = true;
						}
					}
					else
					{
						importLib = true;
					}

					if (importLib)
					{
						Engine.CAKERetrieval retrieval = null;
						RetrievalConfiguration retrievalConfiguration = null;

						Indexer.IndexerConfiguration indexerConfiguration = null;
						Indexer.Indexer indexer = null;
						DateTime indexingDate = DateTime.MinValue;
						string indexingInfo = string.Empty;

						Utilities.CAKEConnectionData cakeConnectionData = new Utilities.CAKEConnectionData();
						cakeConnectionData.ConnectionType = ConnectionFactory.Enums.CAKEDBConnectionType.SQLite;
						// The uncompressed file is opened as a SQLite database for the import
						// engine.
						cakeConnectionData.DataBase = uncompressedLibFile;

						bool createdConnectionInLoadingWithMyCredentials = false;

						try
						{
							// A throw is caught here rather than by the outer handler.
							// createdConnectionInLoadingWithMyCredentials records it, so the later
							// null-engine branch does not show a second message.
							DataStore.CreateCakeEngineAndLoad(cakeConnectionData, 0, 0, true, false, false, dataStore.Engine, false, false, out importEngine, out retrieval, out indexerConfiguration, out indexer, out indexingDate, out indexingInfo, out retrievalConfiguration, null);
						}
						catch(Exception exception)
						{
							// Reestauramos el cursor, le digo al usuario, y no hago nada mas
							Mouse.OverrideCursor = null;
							SetStatus(null);

							createdConnectionInLoadingWithMyCredentials = true;
							GenericLog.GetInstance().WriteException(exception);
							MessageBox.Show(Properties.Resources.MyLibrary_ExceptionWhenTryingToLoadCertificateEngine, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
						}

						if (importEngine != null)
						{
							importEngine.IsLibEngine = true;
							LibDef libDefOfImportEngine = importEngine.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(false);
							// A null definition is reported with MyLibrary_NoLibDef, and nothing
							// is imported.
							if (libDefOfImportEngine != null)
							{
								SetStatus(Properties.Resources.ImportingLibrary_Dots);
								// The handler is subscribed only on this path; the unsubscribe in
								// finally is harmless elsewhere because removing a delegate that
								// was never added does nothing.
								dataStore.Engine.ProcessStarted += AppendEngineNotification_ImportLibrary;

								int processedItems = 1;
								string lastMessage = string.Empty;
								int totalNumOfProcessedItems = 0;
								string issueToReport = string.Empty;
								Stopwatch sw = new Stopwatch();
								// sw is started here, but the ImportLibrary branch receives it as
								// an out argument, so on that branch the elapsed time comes from
								// the stopwatch the engine hands back.
								sw.Start();

								bool importLibrarySuccess = false;
								CopyLibraryResult copyLibraryResult = null;

								if (libraryToOverwrite != null)
								{
									copyLibraryResult = new CopyLibraryResult();

									importLibrarySuccess = dataStore.Engine.OverwriteLibrary(importEngine, libraryToOverwrite.InternalCode, true, libDefOfImportEngine.Type, libDefOfImportEngine.Uri,
										libDefOfImportEngine.Description, libDefOfImportEngine.Version, processedItems, lastMessage, false,
										out totalNumOfProcessedItems, out issueToReport, out copyLibraryResult);
								}
								else
								{
									importLibrarySuccess = dataStore.Engine.ImportLibrary(importEngine, true, libDefOfImportEngine.Type, libDefOfImportEngine.Uri,
										libDefOfImportEngine.Description, libDefOfImportEngine.Version, processedItems, lastMessage, false,
										out totalNumOfProcessedItems, out issueToReport, out sw, true);
								}

								sw.Stop();

								if (importLibrarySuccess)
								{
									// The report joins the engine's three verbose collections with
									// the header and elapsed time, and it is written as a
									// CopyToReport file before any message box appears.
									StringBuilder sbVerbose = CopyToExtensions.GetStringVerboseFromCopyToVerbose(
										dataStore.Engine.VerboseOfCopyToProcess, dataStore.Engine.VerboseOfNotOntologyV17, dataStore.Engine.VerboseOfItemsToDelete,
										Properties.Resources.LIB_IMPORT_REPORT_HEADER, sw);

									Cake.Utilities.FileUtils.CreateFile_UnsavedChangesOrCopyToVerbose(sbVerbose.ToString(), KM_LogFileTypeToCreate.CopyToReport);
									Mouse.OverrideCursor = null;
									SetStatus(null);

									if (libraryToOverwrite != null)
									{
										// An overwrite can succeed while removal of the previous
										// library fails; PreviousLibDeletionSuccess false selects
										// the message that names the library URI.
										if (copyLibraryResult != null && copyLibraryResult.PreviousLibDeletionSuccess == false)
										{
											MessageBox.Show(string.Format(Properties.Resources.MyLibrary_OverwrittenSuccessfulButCouldNotDeletePreviousLibFormat, libraryToOverwrite.LibUri), 
												Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
										}
										else
										{
											MessageBox.Show(Properties.Resources.MyLibrary_OverwrittenSuccessful, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
										}
									}
									else
									{
										MessageBox.Show(Properties.Resources.MyLibrary_ImportSuccessful, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
									}
								}
								else
								{
									Mouse.OverrideCursor = null;
									SetStatus(null);

									// An empty or whitespace issueToReport falls back to the fixed
									// error text; otherwise the issue is formatted into the
									// message.
									if (string.IsNullOrWhiteSpace(issueToReport) == true)
									{
										MessageBox.Show(Properties.Resources.MyLibrary_ImportError, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
									}
									else
									{
										MessageBox.Show(string.Format(Properties.Resources.MyLibrary_ImportError_Format, issueToReport), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);									
									}
								}
							}
							else
							{
								Mouse.OverrideCursor = null;
								SetStatus(null);

								MessageBox.Show(Properties.Resources.MyLibrary_NoLibDef, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
							}
						}
						else
						{
							Mouse.OverrideCursor = null;
							SetStatus(null);

							// If loading threw, the user was already warned in the inner catch, so
							// only a null engine without an exception gets this message.
							if (createdConnectionInLoadingWithMyCredentials == false)
							{
								MessageBox.Show(Properties.Resources.MyLibrary_CannotCreateEngineWhenImporting, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);	
							}
						}
					}
				}
				catch (Exception exception)
				{
					// This catches failures from uncompressing, from the dialogs and from the
					// import calls themselves.
					GenericLog.GetInstance().WriteException(exception);

					MessageBox.Show(Properties.Resources.MyLibrary_CannotImportLibrary_Exception, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
				finally
				{
					Mouse.OverrideCursor = null;
					SetStatus(null);
					dataStore.Engine.ProcessStarted -= AppendEngineNotification_ImportLibrary;

					if (importEngine != null)
					{
						// Dispose(true) runs on every path where an import engine was created,
						// including after failures.
						importEngine.Dispose(true);
					}

					if (string.IsNullOrWhiteSpace(uncompressedLibFile) == false)
					{
						// Deletion errors are swallowed so cleanup never throws out of finally;
						// both a file and a folder at that path are removed.
						try
						{
							Cake.Engine.FileUtilQEBase.DeleteFile(uncompressedLibFile);
							Cake.Engine.FileUtilQEBase.DeleteFolder(uncompressedLibFile);
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}

		private void GenerateLibraryButton_Click(object sender, RoutedEventArgs e)
		{
			OnGenerateLibrary();
		}

		/// <summary>
		/// The default name is the URI from the configuration form when it is not blank. Otherwise
		/// it is MyLibrary_Current_Format filled with the engine source's file name without
		/// extension, and if DBSource is blank too it is MyLibrary_Default. For example, a blank
		/// URI with DBSource kb.db gives the format filled with "kb".
		/// </summary>
		private string GetQualityCertificateDefaultName(string uriSetInTheConfigurationForm)
		{
			string defaultLibraryName = Properties.Resources.MyLibrary_Default;
			if (string.IsNullOrWhiteSpace(uriSetInTheConfigurationForm) == false)
			{
				defaultLibraryName = uriSetInTheConfigurationForm;
			}
			else
			{
				string engineSource = dataStore.Engine.DBSource;
				if (string.IsNullOrWhiteSpace(engineSource) == false)
				{
					string fileName = System.IO.Path.GetFileNameWithoutExtension(engineSource);
					defaultLibraryName = string.Format(Properties.Resources.MyLibrary_Current_Format, fileName);
				}
			}

			return defaultLibraryName;
		}

		/// <summary>
		/// Both notification handlers ignore sender and maxElements and show the engine's status
		/// text after the operation label, using LibNotificationStatusFormat.
		/// </summary>
		private void AppendEngineNotification_GenerateLibrary(object sender, string status, int maxElements)
		{
			SetStatus(string.Format(LibNotificationStatusFormat, Properties.Resources.GeneratingLibrary, status));
		}

		private void AppendEngineNotification_ImportLibrary(object sender, string status, int maxElements)
		{
			SetStatus(string.Format(LibNotificationStatusFormat, Properties.Resources.ImportingLibrary, status));
		}
	}
}
