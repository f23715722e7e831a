/*
 * Commits the current engine's metadata as a new library snapshot, and handles three ribbon
 * buttons. The commit flow asks for confirmation and copies the configured library database to a
 * temporary file. It loads a library engine on that copy, copies the engine's metadata entities
 * into it, saves it and compresses it. The result is compared with the newest stored snapshot, and
 * the user previews the changes; the change report is then exported to Excel and mailed, and the
 * compressed file is stored as the next snapshot. The steps share the data store's engine, the
 * splash screen, the wait cursor and the status bar, and each exit path resets all of them. The
 * other handlers open the attribute management window, the Excel attribute import, and the quality
 * checker selector view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using Fluent;
using System.Windows;
using System.Windows.Input;

using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using Cake.SplashScreen.SplashScreen_v18;

using Core.Enums;

using Cake.Indexer;
using Cake.ThesaurusLibrary;

using Privara;

using Cake.DomainReuser.Properties;
using Cake.DomainReuser.IMOLAAttributesManagement;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.MultiLanguage;
using KnowledgeManager.PL.Acc;
using Oslc.Km.Parsers;
using Language = Cake.Engine.Language;
using Cake.ConnectionFactory.Enums;

namespace Cake.DomainReuser
{
    using SplashScreen = Cake.SplashScreen.SplashScreen_v18.SplashScreen;

	public partial class FluentRibbonKnowledgeMANAGERMenu : RibbonWindow, INotifyPropertyChanged
	{
        /// <summary>
        /// Runs the whole commit on the UI thread. It first checks for pending engine changes and
        /// asks for confirmation. It then builds the library in a temporary copy of the database
        /// and calls Acc_ManageMetadataDeltaWithLastCommit to diff, report and mail. Finally it
        /// stores the compressed library through OntologyFileManager. Temporary files, the library
        /// engine and the UI state are released in the outer finally, whichever path was taken.
        /// </summary>
        private void OnCommitMetadata()
        {
            List<Cake.Engine.Enums.EntityName> stateChangedEntities = null;
            List<string> additionalDbsChanged = null;

            // The commit goes ahead only when ChangesInEngine returns false. Otherwise the user
            // gets an informational message and nothing else happens.
            if(dataStore.ChangesInEngine(ref stateChangedEntities, ref additionalDbsChanged))
            {
                MessageBox.Show(this, Properties.Resources.GENERIC_CANNOT_PERFORM_OPERATION_DUE_TO_CHANGES_ON_ENGINE,
                                Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                // Yes is the default button. Any other answer leads to the branch at the bottom
                // that restores the cursor and closes the splash.
                if (MessageBox.Show(this, Properties.Resources.METADATA_COMMIT_CONFIRMATION_MESSAGE, Program.AssemblyTitle,
                   MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    // The wait cursor and splash stay up across every later step until one of the
                    // exit branches or the outer finally clears them.
                    Mouse.OverrideCursor = Cursors.Wait;
                    SplashScreen.ShowSplashScreen(AppType.AppTypeEnum.DOMAIN_REUSER, Properties.Resources.ACC_SPLASH_COMMITTING_METADATA_1, "", "", "", "");

                    // These are declared outside the try so the outer finally can detach and
                    // dispose the library engine and delete both temporary files. tempFileToSend
                    // stays empty until the compression step names it, so the finally skips that
                    // delete when compression was never reached.
                    CAKEEngine cakeEngineLib = null;
                    string tempFile = string.Empty;
                    string tempFileToSend = string.Empty;
                    try
                    {
                        // GetTempFileName creates an empty file under a unique name, which the
                        // copy below then overwrites because overwrite is true.
                        tempFile = System.IO.Path.GetTempFileName();

                        // sw times the whole commit, from the start log entry to the end log
                        // entry. sw2 is stopped and restarted around each phase so every verbose
                        // log line carries that phase's time.
                        Stopwatch sw = new Stopwatch();
                        Stopwatch sw2 = new Stopwatch();

                        //Llevamos el fichero de la BD a un temporal para no bloquear los accesos al fichero de la BD
                        bool success = false;
                        // If the copy fails, the splash is closed, the exception is logged and the
                        // temporary path is shown to the user. success stays false, so no later
                        // step runs, but the outer finally still deletes the temporary file.
                        try
                        {
                            System.IO.File.Copy(Settings.Default.BD_FOR_GENERATING_LIB, tempFile, true);
                            success = true;
                        }
                        catch (Exception ex)
                        {
                            SplashScreen.CloseForm();
                            Mouse.OverrideCursor = null;
                            GenericLog.GetInstance().WriteException(ex);
                            System.Windows.MessageBox.Show(this, string.Format(Properties.Resources.MyLibrary_CannotCopyFileToTempPath_Format, tempFile), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }

                        if (success)
                        {
                            Mouse.OverrideCursor = Cursors.Wait;

                            sw.Start();
                            sw2.Start();

                            dataStore.Engine.WriteToLogIfVerbose("### CommitMetadata Start ###", null);                            

                            CAKERetrieval retrieval = null;                            
                            RetrievalConfiguration retConfig = null;
                            Indexer.IndexerConfiguration indexerGlobalConfiguration = null;
                            Cake.Indexer.Indexer indexerLib = null;
                            DateTime LLINs_Obsolescence = DateTime.MinValue;
                            string Searching_Languages = string.Empty;

                            // The library engine is opened on the temporary copy as an Access
                            // database. The configured database file is therefore only read during
                            // the copy above, and all writes go to the copy.
                            CAKEConnectionData cakeLibConnectionData = new CAKEConnectionData()
                            {
                                ConnectionType = Cake.ConnectionFactory.Enums.CAKEDBConnectionType.Access,
                                DataBase = tempFile
                            };
                            
                            // Set when loading throws, after the error was already shown. The
                            // later null-engine branch then skips its own message, so the user
                            // sees one error and not two.
                            bool userCancel = false;
                            try
                            {
                                // Of all the out values filled here, only cakeEngineLib is used by
                                // the rest of this method. The current engine is passed in as a
                                // parameter of the load.
                                DataStore.CreateCakeEngineAndLoad(cakeLibConnectionData, 0, 0, 
                                                                    true, false, false, dataStore.Engine, false, false,
                                                                    out cakeEngineLib, out retrieval, out indexerGlobalConfiguration, 
                                                                    out indexerLib, out LLINs_Obsolescence, out Searching_Languages, out retConfig, null);                                
                            }
                            catch(Exception ex)
                            {
                                Mouse.OverrideCursor = null;
                                SplashScreen.CloseForm();
                                SetStatus(null); // quitamos estado de la barra de estado
                                userCancel = true;
                                GenericLog.GetInstance().WriteException(ex);
                                System.Windows.MessageBox.Show(this, Properties.Resources.MyLibrary_ExceptionWhenTryingToLoadCertificateEngineToCreate, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                            finally
                            {
                                // sw2 is stopped in the finally so the timing of the load is
                                // logged whether or not the load threw.
                                sw2.Stop();
                            }

                            dataStore.Engine.WriteToLogIfVerbose("CreateEmptyLib", sw2);

							// cakeEngineLib is null either because the load threw (already
							// reported) or because the load returned no engine. The else branch
							// below tells these apart through userCancel.
							if (cakeEngineLib != null)
                            {
                                cakeEngineLib.IsLibEngine = true;

                                // The library engine's process notifications go to
                                // AppendEngineNotification_GenerateLibrary. The handler is
                                // detached again in the outer finally before disposal.
                                cakeEngineLib.ProcessStarted += new Cake.Engine.CAKEEngine.ProcessStartedEventHandler(AppendEngineNotification_GenerateLibrary);

                                sw2.Restart();
                                List<Language> toLanguages = null;

                                // Gathers the target languages from the engine's artifacts whose
                                // type code is 300888 and whose language is set and differs from
                                // the working language. When there is no working language, every
                                // such language is taken. A language is added once per matching
                                // artifact, so it may appear more than once. An exception ends the
                                // scan but keeps the languages gathered so far.
                                try
                                {
                                    //Primero, cogemos los idiomas que se necesitan del lib y del Engine
                                    if ((this.dataStore.Engine.Artifacts?.Count ?? 0) > 0)
                                    {
                                        foreach (Artifact artTerm in this.dataStore.Engine.Artifacts.Values)
                                        {
                                            if (artTerm.ArtifactType.JC == 300888)
                                            {
                                                if ((artTerm.Language != null))
                                                {
                                                    if (this.dataStore.Engine.WorkingLanguage == null || (this.dataStore.Engine.WorkingLanguage.InternalCode != artTerm.Language.InternalCode))
                                                    {
                                                        if (toLanguages == null)
                                                        {
                                                            toLanguages = new List<Language>();
                                                        }

                                                        toLanguages.Add(artTerm.Language);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch(Exception ex)
                                {
                                }

                                // When the artifacts give no language, the other visible languages
                                // from the multi-language settings are used. For example, an
                                // engine with no artifacts falls straight through to the settings
                                // list.
                                if (toLanguages == null || toLanguages.Count == 0)
                                {
                                    toLanguages = MultiLanguageConfigurationWindow.GetOtherVisibleLanguagesFromSettings(dataStore.Engine);
                                }
                                
                                sw2.Stop();
                                dataStore.Engine.WriteToLogIfVerbose("CollectLanguages", sw2);

                                sw2.Restart();

                                // The set of entities to transfer is built from the current engine
                                // for Acc metadata and limited to the collected languages.
                                ThingsToCopy thingsToCopy = new ThingsToCopy();
                                thingsToCopy.FulfillForAccMetadata(dataStore.Engine, toLanguages);

                                sw2.Stop();
                                dataStore.Engine.WriteToLogIfVerbose("BuildThingsToCopy", sw2);

                                NotOntologySourceAndTargetCorrespondence srcTrgCorrespondence = null;

                                sw2.Restart();

                                // Before the copy, the library engine takes the current engine's
                                // working language, and its first affix takes that language too.
                                // The copied entities therefore land under the working language.
                                SetWorkingLanguageInFirstEngineFromSecondEngine(cakeEngineLib, dataStore.Engine, true);

                                // Copies the selected entities from the current engine into the
                                // library engine in PaternalTransferData mode. A false result
                                // skips saving and shows the cannot-copy message.
                                bool copy = dataStore.Engine.CopyEntities(ref cakeEngineLib
                                                    , CopyEntitiesMode.PaternalTransferData
                                                    , thingsToCopy
                                                    , false, false, false, false, false, true, true, false, false, false, 0, out srcTrgCorrespondence, true);

                                sw2.Stop();
                                dataStore.Engine.WriteToLogIfVerbose("CopyEntities", sw2);

                                if (copy)
                                {
                                    sw2.Restart();
                                    CFVerbose verbose = null;
                                    FederatedConnectionVerbose lastFederatedVerbose = null;
                                    // Saves the copied content incrementally into the temporary
                                    // database. The verbose outputs are not read afterwards.
                                    cakeEngineLib.SaveIncremental(KMSavingMode.Save, ref verbose, ref lastFederatedVerbose); //GUARDAMOS

                                    sw2.Stop();
                                    dataStore.Engine.WriteToLogIfVerbose("SaveIncrementalTarget", sw2);

                                    //Terminado el guardado -> aseguramos que la BD quede efectivamente guardada
                                    if (cakeEngineLib != null)
                                    {
                                        cakeEngineLib.Dispose(true); //desenganchar la BD para poder tener acceso al fichero
                                    }

                                    // The same GUID names the compressed file and is later passed
                                    // to OntologyFileManager.CreateFile for the stored snapshot.
                                    string tempFileCompressedGuid = Guid.NewGuid().ToString();

                                    // The file name is the GUID followed by LIB_EXTENSION, in the
                                    // system temporary folder, for example "<guid>" +
                                    // LIB_EXTENSION under Path.GetTempPath().
                                    tempFileToSend = Path.Combine(Path.GetTempPath(), string.Format("{0}{1}", tempFileCompressedGuid, LIB_EXTENSION));
                                    // The saved temporary database is compressed into
                                    // tempFileToSend. This works because the engine was disposed
                                    // just above and no longer holds the file. On failure the user
                                    // sees the compression error and nothing is stored.
                                    if (global::Cake.Engine.SevenZipBase.CompressFileToTheGivenPath(tempFile, tempFileToSend))
                                    {
                                        // Builds the copy report text. It combines the engine's
                                        // copy verbose, the not-ontology verbose and the
                                        // items-to-delete verbose under the report header, with
                                        // sw2's elapsed time. The text is then written as a
                                        // COPY_TO log file.
                                        StringBuilder sbVerbose =
                                            dataStore.Engine.VerboseOfCopyToProcess.GetStringVerboseFromCopyToVerbose(
                                                dataStore.Engine.VerboseOfNotOntologyV17,
                                                dataStore.Engine.VerboseOfItemsToDelete,                                                
												Cake.DomainReuser.Properties.Resources.LIB_GENERATE_REPORT_HEADER,
                                                sw2);
                                        

                                        FileUtils.CreateFile_UnsavedChangesOrCopyToVerbose(sbVerbose.ToString(), KM_LogFileTypeToCreate.COPY_TO);

                                        SetStatus(null);

                                        bool generateReportSuccess = false;
                                        bool sendReportSuccess = false;                                        

                                        SplashScreen.SetStatus(Properties.Resources.ACC_SPLASH_COMMITTING_METADATA_2_DELTA);

                                        bool userCancelled = false;
                                        // Diffs the current engine against the newest stored
                                        // snapshot, shows the preview, and exports and mails the
                                        // report. The two success flags decide the closing message
                                        // below. userCancelled is true when the preview was
                                        // dismissed.
                                        this.Acc_ManageMetadataDeltaWithLastCommit(tempFileToSend, false, out generateReportSuccess, out sendReportSuccess, out userCancelled);

                                        // When the preview is cancelled, no snapshot is stored and
                                        // only a log entry is written. The finally still cleans up
                                        // the temporary files.
                                        if (!userCancelled)
                                        {
                                            sw2.Restart();
                                            SplashScreen.SetStatus(Properties.Resources.ACC_SPLASH_COMMITTING_METADATA_3_STORING_CURRENT);

                                            // The compressed library is stored as a new Acc
                                            // ontology file under the GUID. This happens even when
                                            // report generation or sending failed; the closing
                                            // message then says which part failed.
                                            OntologyFileManager ontoFileManager = new OntologyFileManager(ConfigurationType.Acc, dataStore.Engine);
                                            string nextId = null;
											OntologyFile newlyCreatedOntology = ontoFileManager.CreateFile(tempFileToSend, tempFileCompressedGuid, 
																												string.Empty, out nextId);

                                            sw2.Stop();
                                            dataStore.Engine.WriteToLogIfVerbose("LibSnapshotToAI", sw2);


                                            Mouse.OverrideCursor = null;
                                            SplashScreen.CloseForm();
                                            SetStatus(null);

                                            sw.Stop();
                                            dataStore.Engine.WriteToLogIfVerbose("### CommitMetadata End ###", sw);

                                            // Picks the closing message. Both flags true means
                                            // full success; generated but not sent gives the
                                            // could-not-send message; anything else gives the
                                            // report-not-generated message. The flags start true
                                            // in the delta method, so a commit with no earlier
                                            // snapshot to compare against also reports full
                                            // success.
                                            if (generateReportSuccess && sendReportSuccess)
                                            {
                                                System.Windows.MessageBox.Show(this, Properties.Resources.ACC_EXPORT_METADATA_FINISHED_SUCCESSFULLY, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                            }
                                            else if (generateReportSuccess)
                                            {
                                                System.Windows.MessageBox.Show(this, Properties.Resources.ACC_OPERATION_FINISHED_SUCCESSFULLY_BUT_COULD_NOT_SEND, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                            }
                                            else
                                            {
                                                System.Windows.MessageBox.Show(this, Properties.Resources.ACC_OPERATION_FINISHED_SUCCESSFULLY_BUT_REPORT_COULD_NOT_BE_GENERATED, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                            }
                                        }
                                        else
                                        {
                                            Mouse.OverrideCursor = null;
                                            SplashScreen.CloseForm();
                                            SetStatus(null);
                                            sw.Stop();
                                            dataStore.Engine.WriteToLogIfVerbose("### User Canceled ###", null);
                                        }
                                    }
                                    else
                                    {
                                        // Compression failed, so the cursor and splash are cleared
                                        // and the error is shown. The outer finally deletes both
                                        // temporary files.
                                        Mouse.OverrideCursor = null;
                                        SplashScreen.CloseForm();
                                        System.Windows.MessageBox.Show(this, Properties.Resources.MyLibrary_Error_CompressingFile, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                    }
                                }
                                else
                                {
                                    // CopyEntities returned false. The library engine has not been
                                    // disposed here; the outer finally detaches its handler and
                                    // disposes it.
                                    Mouse.OverrideCursor = null;
                                    SplashScreen.CloseForm();
                                    SetStatus(null);
                                    System.Windows.MessageBox.Show(this, Properties.Resources.MyLibrary_CannotCopy, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                            else
                            {
                                // Reached when no library engine was created. The message is shown
                                // only when the load did not throw, because a thrown load was
                                // already reported.
                                if (!userCancel)
                                {
                                    Mouse.OverrideCursor = null;
                                    SplashScreen.CloseForm();
                                    SetStatus(null); // quitamos estado de la barra de estado
                                    System.Windows.MessageBox.Show(this, Properties.Resources.MyLibrary_CannotCreateEngine, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches anything thrown by the later steps, including exceptions
                        // rethrown from the delta method. It logs the exception and shows the
                        // generic library error.
                        Mouse.OverrideCursor = null;
                        SplashScreen.CloseForm();
                        GenericLog.GetInstance().WriteException(ex);
                        System.Windows.MessageBox.Show(Properties.Resources.MyLibrary_CannotGenerateLibrary_Exception, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    finally
                    {
                        // Runs on every path after confirmation. It clears the translation cache
                        // built during the diff, resets the UI, disposes the library engine, and
                        // deletes the temporary database and the compressed file. Delete errors
                        // are ignored so cleanup finishes.
                        dataStore.Engine.ClearTranslationCache();

                        Mouse.OverrideCursor = null;
                        SplashScreen.CloseForm();
                        SetStatus(null); // quitamos estado de la barra de estado

                        if (cakeEngineLib != null)
                        {
                            cakeEngineLib.ProcessStarted -= new Cake.Engine.CAKEEngine.ProcessStartedEventHandler(AppendEngineNotification_GenerateLibrary);
                            cakeEngineLib.Dispose(true);
                        }

                        try
                        {
                            //borrar temporal (pase lo que pase -> hasta si hay error inesperado)
                            System.IO.File.Delete(tempFile);
                        }
                        catch (Exception ex)
                        {
                        }

                        try
                        {
                            //borrar temporal de comprimido (si se generó) (pase lo que pase -> hasta si hay error inesperado)
                            if (!string.IsNullOrWhiteSpace(tempFileToSend))
                            {
                                System.IO.File.Delete(tempFileToSend);
                            }
                        }
                        catch (Exception ex)
                        {
                        }                        
                    }
                }
                else
                {
                    Mouse.OverrideCursor = null;
                    SplashScreen.CloseForm();
                }
            }
        }

        /// <summary>
        /// Maps secondEngine's working language to the matching language object inside firstEngine
        /// and makes it firstEngine's working language. With setAlsoAffix, the first affix in
        /// firstEngine is given the same language. Nothing changes when either engine is null, when
        /// secondEngine has no working language, or when no matching language is found. Exceptions
        /// are logged and not rethrown.
        /// </summary>
        private static void SetWorkingLanguageInFirstEngineFromSecondEngine(CAKEEngine firstEngine, CAKEEngine secondEngine, bool setAlsoAffix)
        {
            //El target se queda con el idioma de la nube (si el participe trabaja en otro idioma)
            if (firstEngine != null && secondEngine != null && secondEngine.WorkingLanguage != null)
            {
                try
                {
                    // The language is looked up inside firstEngine and not assigned directly, so
                    // the working language belongs to the engine that uses it.
                    Language langOwnerFromSource = firstEngine.GetLanguageFromOtherEngine_Smart(secondEngine.WorkingLanguage);

                    if (langOwnerFromSource != null)
                    {
                        firstEngine.WorkingLanguage = langOwnerFromSource;

                        if (setAlsoAffix && firstEngine.Affixes != null && firstEngine.Affixes.Count > 0)
                        {
                            Affix fakeAffix = firstEngine.Affixes.Values.FirstOrDefault();
                            fakeAffix.Language = langOwnerFromSource;
                        }
                    }
                }
                catch (Exception ex)
                {                    
                    GenericLog.GetInstance().WriteException(ex);
                }
            }
        }
        
        /// <summary>
        /// Compares dataStore.Engine with the newest snapshot that has a creation date and shows
        /// the differences in a modal preview. When accepted, it exports them to an Excel file and
        /// mails that file unless the commit was marked corrective. The three out values tell the
        /// caller whether the report was generated, whether it was sent, and whether the user
        /// cancelled. Exceptions during breadcrumb building, preview or export are logged and
        /// rethrown to the caller.
        /// </summary>
        private void Acc_ManageMetadataDeltaWithLastCommit(string tempCompressedFile, 
                                                           bool useCurrentEngineInsteadForDevPurposes,
                                                           out bool generateReportSuccess, out bool sendReportSuccess,
                                                           out bool userCancel)
        {
            ChangesOnCMElements changes = null;
            // Both success flags start true and cancel starts false. Having no snapshots, no dated
            // snapshot, a failed load or no destination engine therefore returns as success
            // without a report.
            generateReportSuccess = true;
            sendReportSuccess = true;
            userCancel = false;

            bool notFoundIleToDiff = false;

            CAKEEngine cakeEngineSource = null;

            cakeEngineSource = dataStore.Engine;

            Stopwatch swLocal = new Stopwatch();
            swLocal.Start();

            OntologyFileManager fileManager = new OntologyFileManager(Cake.Engine.Enums.ConfigurationType.Acc, dataStore.Engine);
            ObservableCollection<OntologyFile> snapshotFiles = fileManager.Files;

            swLocal.Stop();
            dataStore.Engine.WriteToLogIfVerbose("GetSnapshotsFromAI", swLocal);

            if (snapshotFiles != null && snapshotFiles.Count > 0)
            {
                swLocal.Restart();
                // Snapshots without a CreationDate are skipped and the newest remaining one is
                // taken. If none has a date, lastSnapshot is null and the method returns with the
                // defaults.
                OntologyFile lastSnapshot = snapshotFiles.Where(t => t.CreationDate != null).OrderByDescending(t => t.CreationDate.Value).FirstOrDefault();

                swLocal.Stop();
                dataStore.Engine.WriteToLogIfVerbose("GetLastSnapshot", swLocal);

                if (lastSnapshot != null)
                {
                    swLocal.Restart();
                    string downloadMessage = null;
                    
                    // Loading fills lastSnapshot.Path with the local file. downloadMessage is
                    // later passed by reference into the diff call.
                    bool loads = lastSnapshot.Load(out downloadMessage);

                    swLocal.Stop();
                    dataStore.Engine.WriteToLogIfVerbose("OntologyFileLoad", swLocal);

                    if (loads)
                    {
                        swLocal.Restart();                        
                        // Opens the snapshot file as a separate engine, reporting progress through
                        // SetStatus. notFoundIleToDiff is filled here but not read afterwards.
                        CAKEEngine cakeEngineDestination = CreateAndLoadEngineFromLibFile(dataStore.Engine, lastSnapshot.Path, new Action<string>(SetStatus), true, out notFoundIleToDiff);

                        swLocal.Stop();
                        dataStore.Engine.WriteToLogIfVerbose("CreateAndLoadLibFromTmp", swLocal);

                        if (cakeEngineDestination != null)
                        {
                            // Both engines get translation caches for the same visible languages,
                            // so the diff compares translations on both sides. The caches are
                            // cleared once the report step ends.
                            cakeEngineDestination.CreateTranslationCacheWithThisLanguages(MultiLanguageConfigurationWindow.GetOtherVisibleLanguagesFromSettings(dataStore.Engine));
                            dataStore.Engine.CreateTranslationCacheWithThisLanguages(MultiLanguageConfigurationWindow.GetOtherVisibleLanguagesFromSettings(dataStore.Engine));

                            // AdditionalLanguagesForCMDiff is static, so it applies to every
                            // engine. It is set only around the diff call and put back to null
                            // right after.
                            CAKEEngine.AdditionalLanguagesForCMDiff = dataStore.OtherLanguages?.ToList();

                            swLocal.Restart();
                            changes = new ChangesOnCMElements(null);

                            // Fills changes with the differences between the current engine
                            // (source) and the snapshot engine (destination).
                            bool cmDifferences = cakeEngineSource.CM_GetDifferencesForAccMetadata(cakeEngineDestination, ref changes, ref downloadMessage);

                            swLocal.Stop();

                            if (CAKEEngine.AdditionalLanguagesForCMDiff != null)
                            {
                                CAKEEngine.AdditionalLanguagesForCMDiff = null;
                            }

                            dataStore.Engine.WriteToLogIfVerbose("Diff", swLocal);

                            if (changes != null)
                            {
                                SplashScreen.SetStatus(Properties.Resources.ACC_SPLASH_COMMITTING_METADATA_2_GENERATING_REPORT);

                                DateTime now = DateTime.Now;
                                string currentUserName = GetCurrentUserName_Smart();

                                // The report name comes from a resource format given a timestamp
                                // and the current user name. The .xlsx file goes in the temporary
                                // folder, and the same name is used in the mail body.
                                string mailExcelFile = string.Format(Properties.Resources.ACC_MAIL_EXCEL_FILE_NAME_FORMAT, now.ToString(UNREADABLE_STRING_FORMAT), currentUserName);
                                string targetFile = Path.Combine(Path.GetTempPath(), string.Format("{0}{1}", mailExcelFile, ".xlsx"));

                                bool correctiveCommit_UnderDevelopment = false;

                                SemanticItem semanticItem = null;
                                try
                                {
                                    // The engine's generic semantic is saved before the breadcrumb
                                    // and export steps, and the finally below assigns it back even
                                    // if those steps throw.
                                    semanticItem = cakeEngineSource.GenericAssymetricSemantic;

                                    dataStore.KnowledgeElement.IncludeBreadcrumbInAccElements(changes, cakeEngineDestination);

                                    System.Windows.Input.Mouse.OverrideCursor = null;
                                    // The cursor and splash are cleared so the modal preview
                                    // window can be used.
                                    SplashScreen.CloseForm();

                                    //chapuza -> CREA LA VENTANA
                                    ChangesPreviewWindow displayChangesWindow = new ChangesPreviewWindow();
                                    displayChangesWindow.Init(dataStore.Engine, changes);
                                    displayChangesWindow.Owner = this;
                                    // Only an explicit true result goes on to the export. False or
                                    // null counts as a cancel.
                                    bool? result = displayChangesWindow.ShowDialog();
                                    if (result.HasValue && result.Value)
                                    {
                                        // A corrective commit still gets its Excel report, but the
                                        // mail step is skipped. sendReportSuccess then stays true,
                                        // so the caller reports full success.
                                        correctiveCommit_UnderDevelopment = displayChangesWindow.IsCorrectiveCommit;

                                        System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                                        SplashScreen.SetStatus(Properties.Resources.ACC_SPLASH_COMMITTING_METADATA_2_GENERATING_REPORT);

                                        var changesFromUI = displayChangesWindow.ChangesFromUI;

                                        var toLanguages = MultiLanguageConfigurationWindow.GetOtherVisibleLanguagesFromSettings(dataStore.Engine);

                                        // The other visible languages are sorted by WordLanguage
                                        // before the export, so the Excel output follows that
                                        // order.
                                        if (toLanguages?.Count > 0)
                                        {
                                            toLanguages = toLanguages.OrderBy(l => l.WordLanguage).ToList();
                                        }

                                        swLocal.Restart();

                                        // Exports added, modified and removed relationships,
                                        // modified terms and the Acc catalog and instance changes,
                                        // along with the user's choices from the preview, to
                                        // targetFile. The returned flag becomes
                                        // generateReportSuccess.
                                        generateReportSuccess = ExcelExportUtilities.ExportRalsarenChangesToExcel(changes.SCM_AddedRSHPs, changes.ModifiedTerms,
                                            changes.SCM_RemovedRSHPs,
                                            changes.ACC_CatalogRshps_Modified, changes.ACC_InstancesRshps_Modified,
                                            cakeEngineSource, changes, changesFromUI, targetFile, toLanguages);

                                        swLocal.Stop();
                                        dataStore.Engine.WriteToLogIfVerbose("GenerateExcelWithDelta", swLocal);
                                    }
                                    else
                                    {
                                        userCancel = true;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    GenericLog.GetInstance().WriteException(ex);
                                    // The exception is logged here and rethrown so the caller's
                                    // outer catch shows the generic library error, after the
                                    // finally has restored the semantic.
                                    throw ex;
                                }
                                finally
                                {
                                    try
                                    {
                                        if (semanticItem != null)
                                        {
                                            cakeEngineSource.SCM_AssignGenericSemantic(semanticItem);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        GenericLog.GetInstance().WriteException(ex);
                                    }
                                }

                                System.Windows.Input.Mouse.OverrideCursor = null;

                                // Mail goes out only when the report was generated, the preview
                                // was accepted and the commit is not corrective.
                                if (generateReportSuccess && !userCancel && !correctiveCommit_UnderDevelopment)
                                {
                                    swLocal.Restart();
                                    SplashScreen.SetStatus(Properties.Resources.ACC_SPLASH_COMMITTING_METADATA_4_SENDING);

                                    //SI todo ok -> ENVIAMOS POR MAIL

                                    string mailSubject = Properties.Resources.ACC_MAIL_METADATA_SUBJECT;
                                    string mailBodyHtml = Properties.Resources.ACC_MAIL_BODY_HTML_FORMAT_2;
                                    // Placeholders are filled with Replace and not string.Format,
                                    // so any other braces in the HTML resource stay as they are.
                                    // Slots {3} and {4} both get the report name without
                                    // extension.
                                    mailBodyHtml = mailBodyHtml.Replace("{0}", mailSubject);
                                    mailBodyHtml = mailBodyHtml.Replace("{1}", currentUserName);
                                    mailBodyHtml = mailBodyHtml.Replace("{2}", now.ToString(READABLE_STRING_FORMAT));
                                    mailBodyHtml = mailBodyHtml.Replace("{3}", Path.GetFileNameWithoutExtension(targetFile));
                                    mailBodyHtml = mailBodyHtml.Replace("{4}", Path.GetFileNameWithoutExtension(targetFile));

                                    // The recipients, sender, SMTP server, port and credentials
                                    // all come from serviceConfigurator.
                                    string destinationMail = serviceConfigurator.MailsToSend;
                                    try
                                    {
                                        sendReportSuccess = MailUtililties.SendWithAttachment(serviceConfigurator.MailSender, destinationMail,
                                                                                                mailSubject, mailBodyHtml,
                                                                                                targetFile, serviceConfigurator.MailSmtpUrl, serviceConfigurator.MailPort,
                                                                                                serviceConfigurator.MailUser, serviceConfigurator.MailPassword, 
                                                                                                serviceConfigurator.MailDomain, true);
                                    }
                                    catch (Exception ex)
                                    {
                                        sendReportSuccess = false;
                                        Core.Logging.CoreLog.GetInstance().WriteException(ex);
                                    }

                                    swLocal.Stop();
                                    dataStore.Engine.WriteToLogIfVerbose("SendMailWithAttachment", swLocal);

                                    // The Excel file is deleted only after a successful send. When
                                    // sending fails or is skipped it stays in the temporary
                                    // folder.
                                    if (sendReportSuccess)
                                    {
                                        if (!string.IsNullOrWhiteSpace(targetFile))
                                        {
                                            try
                                            {
                                                if (File.Exists(targetFile))
                                                {
                                                    File.Delete(targetFile);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }
                                    }
                                }
                            }

                            // Clears the current engine's cache, then clears and disposes the
                            // snapshot engine, ignoring errors, whether or not a report was
                            // produced.
                            dataStore.Engine.ClearTranslationCache();

                            try
                            {
                                if (cakeEngineDestination != null)
                                {
                                    cakeEngineDestination.ClearTranslationCache();
                                    cakeEngineDestination.Dispose(false);
                                    cakeEngineDestination = null;
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }

                    // The downloaded snapshot file is deleted whenever its path is set, including
                    // when loading it failed.
                    if (!string.IsNullOrWhiteSpace(lastSnapshot.Path))
                    {
                        System.IO.File.Delete(lastSnapshot.Path);
                    }
                }
            }
        }

        #region DomainReuserToggles

        /// <summary>
        /// Opens the attribute management window as a modal dialog owned by the window that
        /// contains this one.
        /// </summary>
        private void AttributesToggleButton_Click(object sender, RoutedEventArgs e)
        {
            AttributesManagementWindow attributesManagementWindow = new AttributesManagementWindow();
            attributesManagementWindow.Init();
            attributesManagementWindow.Owner = Window.GetWindow(this);
            attributesManagementWindow.ShowDialog();
        }

        #endregion        

        /// <summary>
        /// Runs the Excel attribute import against dataStore. After a confirmed import it
        /// recalculates the hierarchical structures from the domain artifact and shows how many
        /// attributes were imported. Any import errors or warnings are listed in a separate grid
        /// window. Exceptions are logged to LogV15 and reported with a plain error message.
        /// </summary>
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Cake.DomainReuser.Domain.Terminology.ExcelImport.ExcelAttributeImportWindow attributesImportWindow = new Cake.DomainReuser.Domain.Terminology.ExcelImport.ExcelAttributeImportWindow();
                attributesImportWindow.Init(dataStore);

                if (attributesImportWindow.Owner != null)
                {
                    attributesImportWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }

                bool? success = attributesImportWindow.ShowDialog();

                if (success.HasValue && success.Value)
                {
                    // Hierarchies are recalculated from DomainArtifact so the imported attributes
                    // appear in the structures before the user is told the count.
                    this.dataStore.Engine.CalculateAllHierarchicalStructures(this.dataStore.Engine.DomainArtifact);

                    MessageBox.Show(string.Format(Cake.DomainReuser.Properties.RibbonMenuResources.TERMSIMPORTEDFROMEXCEL_ATTRIBUTES, attributesImportWindow.TotalImportedAttributes1), this.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);

                    if (attributesImportWindow.ErrorsAndWarnings != null && attributesImportWindow.ErrorsAndWarnings.Rows.Count > 0)
                    {
                        // The error log grid has a single "Errors" column, used for both header
                        // and field, and the import's ErrorsAndWarnings table is its data source.
                        ColumnConfiguration columnConfigurationLogXLS = new ColumnConfiguration(null, ColumnsTypeEnum.Default, "Errors", "Errors", false);

                        List<ColumnConfiguration> columnsConfigurationForDGHuge = new List<ColumnConfiguration>();
                        columnsConfigurationForDGHuge.Add(columnConfigurationLogXLS);

                        DataGridConfiguration dataGridConfigurationForLog = new DataGridConfiguration(null, columnsConfigurationForDGHuge, null, false, this.DoubleClickOption);
                        GenericDevExpressForm giant = new GenericDevExpressForm();
                        giant.Init(default(RQSApp), null, dataGridConfigurationForLog, attributesImportWindow.ErrorsAndWarnings);

                        // Opened with Show and not ShowDialog, so the error list stays open while
                        // the user keeps working in the main window.
                        giant.Show();
                    }
                }
            }
            catch(Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, "Error", this.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Each click builds a new quality checker selector, initializes it with dataStore, pushes
        /// it onto the TerminologyViewIMOLA stack and switches the displayed option to it, with
        /// TerminologyRTI passed to ChangeOption.
        /// </summary>
        private void QualityRevisionsAdministrationButton_Click(object sender, RoutedEventArgs e)
        {
            Cake.DomainReuser.IMOLAQualityCheckerSelector.QualityCheckerSelectorUserControl qualityCheckerSelector = null;
            if (qualityCheckerSelector == null)
            {
                List<Language> listOfLanguages = MultiLanguageConfigurationWindow.GetOtherVisibleLanguagesFromSettings(this.dataStore.Engine);
                qualityCheckerSelector = new Cake.DomainReuser.IMOLAQualityCheckerSelector.QualityCheckerSelectorUserControl();

                bool activitateButton = false;
                qualityCheckerSelector.Init(this.dataStore, null, out activitateButton);
                this.AddUserControlToStack(this.TerminologyViewIMOLA, qualityCheckerSelector);
                this.ChangeOption(qualityCheckerSelector, this.TerminologyViewIMOLA, this.TerminologyRTI);
            }
        }
    }
}
