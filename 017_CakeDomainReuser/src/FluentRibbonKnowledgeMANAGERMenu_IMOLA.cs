/*
 * Builds a library file from the working engine's knowledge and sends it to the central server as
 * a commit or a contact-point release, then manages ribbon visibility from user privileges and
 * polls the server connection. The commit method checks the user's preconditions first. It then
 * copies the entities into a new engine backed by a temporary SQLite file, saves that engine,
 * compresses the file into the commits folder and uploads the bytes through the SOAP client. For a
 * normal commit it also records the result in the local historical commits. The connection check
 * runs a ping on a BackgroundWorker, started once and then every minute by a DispatcherTimer. The
 * ping writes the shared `reply` field, which the completion handler reads on the UI side to set
 * the status icon, the tooltip and which quality-check controls are enabled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cake.ConnectionFactory.Enums;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Changes_Revision.HistoricalCommits;
using Itenso.Rtf.Converter.Html;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.SplashScreen.SplashScreen_v18;
using Cake.Utilities;

namespace Cake.DomainReuser
{
    using SplashScreen = Cake.SplashScreen.SplashScreen_v18.SplashScreen;

    public partial class FluentRibbonKnowledgeMANAGERMenu
    {
        /// <summary>
        /// Runs the whole commit: checks, confirmation, comments dialog, library generation and
        /// upload. When releaseForContactPoints is true it skips the newer-version check, asks its
        /// own confirmation, leaves the comments dialog empty, sends the library with
        /// ReleaseThisLibForCP and writes no local historical commit. Otherwise it pre-fills the
        /// dialog with the security file text and uploads with StoreLibInServer plus a formatted
        /// comment. Every exit after generation starts clears the wait cursor, splash screen and
        /// status in the finally block, and deletes the temporary file there.
        /// </summary>
        private void IMOLA_CommitToCentralRepository(bool releaseForContactPoints)
        {
            // The first gate; when it refuses, the method returns before touching any file or
            // dialog.
            bool ok = CanContinueDependingOnAddressingProductionEnvironmentInDebugMode();

            if (!ok)
                return;

            // The security text file lives under the machine-wide application data folder, in the
            // subfolder named by directoryPath. Path.Combine drops the first part if the formatted
            // second part is already rooted.
            var finalFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), string.Format("{0}\\{1}", directoryPath, file));

            // The security text is only used as the initial text of the comments dialog for a
            // normal commit.
            var securityFileInFolder = string.Empty;
            if (File.Exists(finalFilePath))
            {
                try
                {
                    // The copy under application data wins when it exists and can be read.
                    securityFileInFolder = File.ReadAllText(finalFilePath);
                }
                catch
                {
                    // If the shared copy exists but cannot be read, the copy shipped next to the
                    // program, in the current directory, is used instead.
                    securityFileInFolder = File.ReadAllText(Path.Combine(Environment.CurrentDirectory, securityFile));
                }
            }
            else
            {
                // No shared copy yet, so the local one is read. This read is outside any try, so
                // its exception leaves the method.
                securityFileInFolder = File.ReadAllText(Path.Combine(Environment.CurrentDirectory, securityFile));

                try
                {
                    // CheckPath gates the write of the shared copy, so later runs find it under
                    // application data. Failures are only logged, and the commit goes on with the
                    // text already read.
                    if (FolderExtensions.CheckPath(finalFilePath))
                        File.WriteAllText(finalFilePath, securityFileInFolder);
                }
                catch (Exception ex)
                {
                    GenericLog.GetInstance().WriteException(ex);
                }
            }

            // Both lists start null and are passed by ref, so ChangesInEngine can fill them. They
            // are not read again in this method.
            List<EntityName> entities = null;
            List<string> entitiesChangesWithReaderLoaded = null;

            // Committing is refused while the engine reports pending changes, so a library is
            // never built from a state that differs from what was saved.
            if (dataStore.ChangesInEngine(ref entities, ref entitiesChangesWithReaderLoaded))
            {
                MessageBox.Show(this, Properties.Resources.IMOLA_CANNOT_COMMIT_DUE_TO_CHANGES_ON_ENGINE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // when releasing, does not look for newer version, may have a loaded version and peding changes but it is for release
            if (!releaseForContactPoints)
            {   
                // For a normal commit, a newer version on the server stops the commit. The cursor
                // is reset first because the check may have left it as a wait cursor.
                if (IMOLA_CheckNewerUpdate())
                {
                    Mouse.OverrideCursor = null;
                    MessageBox.Show(Properties.Resources.NewerVersionReleased, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
            }

            // commit stays true for a normal commit once the first dialog is answered Yes. For a
            // release the first dialog is skipped by the short-circuit, and the second,
            // release-specific question decides.
            bool commit = true;
            // The Yes default means pressing Enter confirms. Answering No, or closing the box,
            // falls through to the else branch at the end, which only resets cursor and splash.
            if (releaseForContactPoints
                || MessageBox.Show(this, Properties.Resources.COMMIT_CONFIRMATION_MESSAGE, Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
            {
                string comments = string.Empty;
                if(releaseForContactPoints)
                {
                    // Only a release asks this second question. A No leaves commit false, and
                    // nothing further happens.
                    commit = MessageBox.Show(this, Properties.Resources.COMMIT_FOR_CPS_CONFIRMATION_MESSAGE, Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes;                   
                }

                if (commit)
                {
                    {
                        // The wait cursor covers building the comments window. It is cleared just
                        // before ShowDialog so the user gets a normal cursor in the dialog.
                        Mouse.OverrideCursor = Cursors.Wait;
                        var commentsForm = new CommentsWindow();
                        commentsForm.Init(Icon, this.AssemblyTitleNoStatic);
                        // Owning the dialog by this window keeps it modal over the ribbon window
                        // and centred on it.
                        commentsForm.Owner = Window.GetWindow(this);
                        if (!releaseForContactPoints)
                        {
                            // A normal commit shows the security text as editable starting content
                            // in a larger 800 by 560 window. A release opens the dialog at its
                            // default size with no starting text.
                            commentsForm.Text = securityFileInFolder;
                            commentsForm.Height = 560;
                            commentsForm.Width = 800;
                        }

                        Mouse.OverrideCursor = null;
                        bool? dialogResult = commentsForm.ShowDialog();
                        // ShowDialog returns a nullable bool. Only an explicit true (OK)
                        // continues; false or null, such as closing the window, cancels the
                        // commit.
                        if (dialogResult.HasValue && dialogResult.Value)
                            commit = true;
                        else
                            commit = false;

                        // The dialog text is taken even on cancel, but it is only used when commit
                        // is still true. For a normal commit it is HTML at this point and is
                        // converted to plain text before upload.
                        comments = commentsForm.Text;
                    }

                    // From here on, generation runs under the splash screen. Every path either
                    // shows a message or falls into the finally block, which closes it.
                    if (commit)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        SplashScreen.ShowSplashScreen(AppType.AppTypeEnum.Setup, Properties.Resources.SPLASH_COMMITTING);
                        SplashScreen.SetStatus(string.Format(Properties.Resources.SPLASH_COMMITTING_FORMAT, Properties.Resources.SPLASH_COMMITTING_1));

                        // genero la libreria5
                        var libName = string.Format("{0}_{1}{2}", dataStore.Engine.WorkingLanguage.WordLanguage, DateTime.Now.ToString("yyyyMMddHHmmssff"), LIB_EXTENSION);
                        // libName is the working word-language, an underscore, a 16-digit local
                        // timestamp (year through hundredths of a second) and the library
                        // extension. The timestamp keeps repeated commits from colliding. The file
                        // goes to the commits folder of the configured project, below the
                        // executing assembly folder.
                        var fileLib = Path.Combine(GenericLog.GetExecutingAssemblyFolder(), serviceConfigurator.ProjectFolder, serviceConfigurator.CommitsFolder, libName);

                        // Declared outside the try so the finally block can unsubscribe and
                        // dispose the engine, and delete the temporary file, whichever way the try
                        // ends.
                        CAKEEngine engine = null;
                        var temporaryFilePath = string.Empty;

                        try
                        {
                            var destFile = fileLib;
                            // GetTempFileName creates a zero-byte file with a unique name. That
                            // file becomes the library database the new engine opens.
                            temporaryFilePath = Path.GetTempFileName();
                            bool continueExecution = false;
                            // Copying the template is isolated in its own try, so a copy failure
                            // gives a specific message. continueExecution then stays false, and
                            // the rest of generation is skipped.
                            try
                            {
                                // The configured template database is copied to the temporary
                                // path. That copy becomes the library that is filled and
                                // compressed.
                                // Without a template the empty temp file is the library's new SQLite database.
                                if (!string.IsNullOrEmpty(Properties.Settings.Default.BD_FOR_GENERATING_LIB))
                                {
                                    File.Copy(Properties.Settings.Default.BD_FOR_GENERATING_LIB, temporaryFilePath, true);
                                }
                                // Only reached when there is no template or the copy succeeded.
                                continueExecution = true;
                            }
                            catch (Exception exMcd)
                            {
                                // The splash and cursor are cleared here because this path shows a
                                // message and then skips the rest. The message includes the
                                // temporary path the copy failed on.
                                SplashScreen.CloseForm();
                                Mouse.OverrideCursor = null;
                                GenericLog.GetInstance().WriteException(exMcd);
                                MessageBox.Show(string.Format(Properties.Resources.MyLibrary_CannotCopyFileToTempPath_Format, temporaryFilePath), Program.AssemblyTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                            }

                            if (continueExecution)
                            {
                                Mouse.OverrideCursor = Cursors.Wait;
                                // The main window status line shows library creation while the
                                // splash shows the commit step.
                                SetStatus(Properties.Resources.CreatingLibrary);

                                // These locals only receive the out values of
                                // CreateCakeEngineAndLoad; only engine is used after the call.
                                CAKERetrieval retrievalForLib = null;
                                RetrievalConfiguration retrievalForLibConfiguration = null;
                                Cake.Indexer.IndexerConfiguration indexerForLibConfiguration = null;
                                Cake.Indexer.Indexer indexerForLib = null;
                                DateTime loadDateForLib = DateTime.MinValue;
                                string loadMessageForLib = string.Empty;
                                // The connection points at the temporary file as a library-type
                                // database, so the engine created below reads and writes that
                                // file.
                                CAKEConnectionData cakeConnectionDataForLib = new CAKEConnectionData();
                                cakeConnectionDataForLib.ConnectionType = CAKEDBConnectionType.Cake_Lib;
                                cakeConnectionDataForLib.DataBase = temporaryFilePath;

                                // Set only when the engine load throws. It keeps the generic
                                // "cannot create engine" message from appearing as well, since the
                                // catch has already shown its own.
                                bool errorTryingToLoadCertificateEngine = false;
                                 
                                try
                                {
                                    // Creates and loads a second engine on the temporary database,
                                    // passing the working engine as an argument. engine is
                                    // assigned through the out parameter, and may be left null
                                    // without an exception, which the check below handles.
                                    DataStore.CreateCakeEngineAndLoad(  cakeConnectionDataForLib
                                                                      , 0
                                                                      , 0
                                                                      , true
                                                                      , false
                                                                      , false
                                                                      , dataStore.Engine
                                                                      , false
                                                                      , false
                                                                      , out engine
                                                                      , out retrievalForLib
                                                                      , out indexerForLibConfiguration
                                                                      , out indexerForLib
                                                                      , out loadDateForLib
                                                                      , out loadMessageForLib
                                                                      , out retrievalForLibConfiguration
                                                                      , null
                                                                      );
                                }
                                catch (Exception exResult)
                                {
                                    // The catch resets the UI itself and flags the failure; engine
                                    // stays null, so neither branch under the engine check runs
                                    // its copy code.
                                    Mouse.OverrideCursor = null;
                                    SplashScreen.CloseForm();
                                    SetStatus(null);
                                    errorTryingToLoadCertificateEngine = true;
                                    GenericLog.GetInstance().WriteException(exResult);
                                    MessageBox.Show(Properties.Resources.MyLibrary_ExceptionWhenTryingToLoadCertificateEngineToCreate, Program.AssemblyTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                                }

                                // A null engine with no recorded exception falls to the else-if at
                                // the end, which reports that the engine could not be created.
                                if (engine != null)
                                {
                                    engine.IsLibEngine = true;
                                    // Progress notifications of the library engine go to the
                                    // window while copying. The handler is removed in the finally
                                    // block before the engine is disposed.
                                    engine.ProcessStarted += AppendEngineNotification_GenerateLibrary;

                                    var thingsToCopy = new ThingsToCopy();
                                    // ThingsToCopy is filled from the working engine, using the
                                    // variant for this commit path.
                                    thingsToCopy.FulfillForImola(dataStore.Engine);

                                    NotOntologySourceAndTargetCorrespondence notOntologyCorrespondence = null;
                                    // Times only the entity copy; the elapsed time goes into the
                                    // library creation report.
                                    Stopwatch stopWatch = new Stopwatch();
                                    stopWatch.Start();

                                    // Copies the selected entities from the working engine into
                                    // the library engine, matching by same URI. engine is passed
                                    // by ref, so the call may replace it; the finally block
                                    // disposes whatever engine holds afterwards. A false result
                                    // means the copy failed, and no file is compressed.
                                    var copied = dataStore.Engine.CopyEntities(  ref engine
                                                                               , CopyEntitiesMode.RepresentativityFor_SameUri
                                                                               , thingsToCopy
                                                                               , false
                                                                               , false
                                                                               , false
                                                                               , false
                                                                               , false
                                                                               , true
                                                                               , true
                                                                               , false
                                                                               , false
                                                                               , false
                                                                               , 0
                                                                               , out notOntologyCorrespondence
                                                                               , true
                                                                               );

                                    stopWatch.Stop();

                                    if (copied)
                                    {
                                        #region SAVE CHANGES

                                        // SaveIncremental fills these two verbose objects by ref;
                                        // they are not read afterwards in this method.
                                        CFVerbose unsavedChangesOrCopyToVerbose = null;
                                        // The explicit-commit save writes the copied entities into
                                        // the temporary database before it is compressed. Without
                                        // it the compressed file would lack the copied data.
                                        FederatedConnectionVerbose fedReposSuccessfulVerbose = null;

                                        // Save CAKEEngine type changes
                                        engine.SaveIncremental(  Engine.Enums.KMSavingMode.ExplicitCommit
                                                               , ref unsavedChangesOrCopyToVerbose
                                                               , ref fedReposSuccessfulVerbose
                                                               );

                                        // version is sent to the server and stored in the
                                        // historical commit. It is the database version string,
                                        // "No version" when none is reported, or "Exception" when
                                        // GetVersion throws.
                                        string version = string.Empty;
                                        try
                                        {
                                            DbVersionResult kmVersion = null;
                                            kmVersion = engine.GetVersion();

                                            if (kmVersion != null && !string.IsNullOrWhiteSpace(kmVersion.DbVersion))
                                            {
                                                version = kmVersion.DbVersion;
                                            }
                                            else
                                            {
                                                version = "No version";
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            GenericLog.GetInstance().WriteException(e);

                                            // version is only set after GetVersion returns, so on
                                            // an exception it is still empty and becomes
                                            // "Exception".
                                            if (string.IsNullOrWhiteSpace(version))
                                            {
                                                version = "Exception";
                                            }
                                        }
                                        #endregion SAVE CHANGES

                                        // The library engine is disposed before its database file
                                        // is compressed. The finally block disposes engine again
                                        // when it is not null.
                                        if (engine != null)
                                            engine.Dispose(overMemoryUsed: false);

                                        // Compression writes the commits-folder file from the
                                        // temporary database. Only when it succeeds is anything
                                        // uploaded or recorded; otherwise a compression error is
                                        // shown.
                                        if (SevenZipBase.CompressFileToTheGivenPath(temporaryFilePath
                                                                                    , destFile
                                                                                    )
                                                                                   )
                                        {
                                            // The report combines the working engine's copy,
                                            // not-ontology and items-to-delete verbose with the
                                            // copy's stopwatch time. It is written to disk as the
                                            // library creation report.
                                            var sb = CopyToExtensions.GetStringVerboseFromCopyToVerbose(dataStore.Engine.VerboseOfCopyToProcess, dataStore.Engine.VerboseOfNotOntologyV17, dataStore.Engine.VerboseOfItemsToDelete, Cake.DomainReuser.Properties.Resources.LIB_GENERATE_REPORT_HEADER, stopWatch);
                                            FileUtils.CreateFile_UnsavedChangesOrCopyToVerbose(sb.ToString(), Engine.KM_LogFileTypeToCreate.LIBCREATIONREPORT);

                                            SetStatus(null);
                                            SplashScreen.SetStatus(string.Format(Properties.Resources.SPLASH_COMMITTING_FORMAT, Properties.Resources.SPLASH_COMMITTING_2));

                                            // Each commit gets a fresh GUID as its revision; the
                                            // same value goes to the server, the historical commit
                                            // and the grid refresh.
                                            string revision = Guid.NewGuid().ToString();
                                            // The library resource name is the compressed file's
                                            // name without extension, the language and timestamp
                                            // part built above.
                                            string libResource = Path.GetFileNameWithoutExtension(destFile);
                                            // Stays false when there is no SOAP client, when the
                                            // server call returns false or when it throws. The
                                            // local record and the final message then report the
                                            // commit as not stored.
                                            var okstoreFile = false;
                                            try
                                            {
                                                if (dataStore.ImolaSoapClient != null)
                                                {
                                                    // The whole compressed library is loaded into memory
                                                    // and sent as one byte array.
                                                    byte[] fileImage = File.ReadAllBytes(destFile);

                                                    if(releaseForContactPoints)
                                                    {
                                                        // A release sends the comment text as typed, with no
                                                        // header text and no HTML conversion.
                                                        okstoreFile = dataStore.ImolaSoapClient.ReleaseThisLibForCP(revision, comments, fileImage);
                                                    }
                                                    else
                                                    {
                                                        // NOTE: Convert comments from HTML to TEXT...
                                                        comments = HtmlTextConverterExtensions.GetPlainTextFromHTML(comments);
                                                        // Example: typed comment "Fix labels" gives "•
                                                        // Comments made by contact point:", a line "    -
                                                        // Fix labels" and a blank line. The engineer header
                                                        // with a trailing dash is then appended. With an
                                                        // empty comment only the engineer header remains.
                                                        // The result is converted back to HTML for the
                                                        // server.
                                                        string commentsByCP = string.Empty;
                                                        if(!string.IsNullOrWhiteSpace(comments))
                                                            commentsByCP = string.Format("• Comments made by contact point: \r\n    - {0}\r\n\r\n", comments);

                                                        commentsByCP = string.Format("{0}• Comments made by knowlede engineer: \r\n    -", commentsByCP);
                                                        commentsByCP = HtmlTextConverterExtensions.GetHTMLFromPlainText(commentsByCP);

            // The upload passes the revision, resource name, formatted comment, version, the
            // licensing host id and the file bytes. Its boolean result is the success flag shown
            // to the user.
            okstoreFile = dataStore.ImolaSoapClient.StoreLibInServer(  revision
                                                       , libResource
                                                       , commentsByCP
                                                       , version
                                                       , Privara.Licensing.FeatureManager.Global.GetHostId()
                                                       , fileImage
                                                       );
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                // Upload failures are only logged. Execution
                                                // continues so the commit is still recorded locally,
                                                // with okstoreFile false.
                                                GenericLog.GetInstance().WriteException(e);
                                            }

                                            // Only a normal commit is written to the historical
                                            // commits. A release only reports success or failure.
                                            if (!releaseForContactPoints)
                                            {
                                                SplashScreen.SetStatus(string.Format(Properties.Resources.SPLASH_COMMITTING_FORMAT, Properties.Resources.SPLASH_COMMITTING_3));

                                                // The record keeps the plain-text comment and
                                                // whether the server stored the file, so commits
                                                // that failed to upload are still listed locally.
                                                SetStatus(Properties.Resources.InsertingCommitRecord);
                                                // STORE COMMIT
                                                dataStore.Engine.Imola_InsertHistoricalCommit(revision, libResource, okstoreFile, destFile, comments, version);

                                                // NOTE: Refresh historical commits
                                                HistoricalCommitsDataGrid hcDG = GetHistoricalCommitsDataGridControlIfCreated();   
                                                // The grid is refreshed only if it has already been
                                                // created; it is asked to show the new revision.
                                                if (hcDG != null)
                                                {
                                                    hcDG.Refresh(revision);
                                                }
                                            }
                                            Mouse.OverrideCursor = null;
                                            SplashScreen.CloseForm();
                                            SetStatus(null);
                                            // The message reflects only the server result. Local
                                            // compression and recording have already succeeded by
                                            // this point.
                                            if (okstoreFile)
                                            {
                                                MessageBox.Show(Properties.Resources.TRANSACTION_COMMITED_OK, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                            }
                                            else
                                            {
                                                MessageBox.Show(Properties.Resources.TRANSACTION_NOT_COMMITTED, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                            }
                                        }
                                        else
                                        {
                                            // Compression failed; the status line is reset by the
                                            // finally block.
                                            Mouse.OverrideCursor = null;
                                            SplashScreen.CloseForm();
                                            MessageBox.Show(Properties.Resources.MyLibrary_Error_CompressingFile, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                        }
                                    }
                                    else
                                    {
                                        // The entity copy returned false, so nothing was saved or
                                        // compressed.
                                        Mouse.OverrideCursor = null;
                                        SplashScreen.CloseForm();
                                        SetStatus(null);
                                        MessageBox.Show(Properties.Resources.MyLibrary_CannotCopy, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                                    }
                                }
                                else if(!errorTryingToLoadCertificateEngine)
                                {
                                    // Reached when engine creation returned no engine without
                                    // throwing.
                                    Mouse.OverrideCursor = null;
                                    SplashScreen.CloseForm();
                                    SetStatus(null);
                                    MessageBox.Show(Properties.Resources.MyLibrary_CannotCreateEngine, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Catches anything not handled above, including failures while
                            // creating the temporary file, building the report or inserting the
                            // commit record.
                            Mouse.OverrideCursor = null;
                            SplashScreen.CloseForm();
                            GenericLog.GetInstance().WriteException(ex);
                            MessageBox.Show(Properties.Resources.MyLibrary_CannotGenerateLibrary_Exception, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        finally
                        {
                            // Always runs, so the UI never stays in the busy state whatever path
                            // generation took.
                            Mouse.OverrideCursor = null;
                            SplashScreen.CloseForm();
                            SetStatus(null);

                            // Unsubscribing before disposal drops the window's handler from the
                            // library engine.
                            if (engine != null)
                            {
                                engine.ProcessStarted -= AppendEngineNotification_GenerateLibrary;
                                engine.Dispose(overMemoryUsed: false);
                            }
                            
                            try
                            {
                                // Removes the temporary database in every case. If GetTempFileName
                                // itself failed, the path is still empty, and the delete's
                                // exception is logged like any other.
                                File.Delete(temporaryFilePath);
                            }
                            catch (Exception exDelete)
                            {
                                GenericLog.GetInstance().WriteException(exDelete);
                            }

                        };
                    }
                }
            }
            else
            {
                // The user declined the first confirmation.
                Mouse.OverrideCursor = null;
                SplashScreen.CloseForm();
            }
        }

        /// <summary>
        /// Shows or hides ribbon tabs, groups and buttons according to the active user's
        /// privileges. It does nothing unless the program runs in Imola mode and an engine with an
        /// active user exists. Blocks run top to bottom, so a later block that sets the same
        /// control wins.
        /// </summary>
        private void ManageImolaPrivileges()
        {
            if (Program.Imola)
            {
                // Null-conditional access keeps the method silent when the data store, engine or
                // user is not yet available.
                if (dataStore?.Engine?.ActiveUser != null)
                {
                    var activeUser = dataStore.Engine.ActiveUser;
                    if (activeUser.Privileges.CanManageUsers)
                    {
                        // One privilege drives three controls at once through chained assignment:
                        // attribute management, validation rules and users.
                        AttributesManagementRibbonGroupBox.Visibility = RibbonGroupBoxTBValidationRules.Visibility = RibbonTBUsers.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        AttributesManagementRibbonGroupBox.Visibility = RibbonGroupBoxTBValidationRules.Visibility = RibbonTBUsers.Visibility = Visibility.Collapsed;
                    }

                    if (activeUser.Privileges.CanManageTags)
                    {
                        TagsRibbonGroupBox.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        TagsRibbonGroupBox.Visibility = Visibility.Collapsed;
                    }

                    if (activeUser.Privileges.CanManageInference)
                    {
                        InferenceRibbonTabItem.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        InferenceRibbonTabItem.Visibility = Visibility.Collapsed;
                    }

                    if (activeUser.Privileges.CanManageSettings)
                    {
                        RepositoryRTI.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        RepositoryRTI.Visibility = Visibility.Collapsed;
                    }

                    // DataRevisionButton is also set by the SVN-changes privilege further down,
                    // and that later setting is the one that remains.
                    if (activeUser.Privileges.CanManagePatterns)
                    {
                        PatternsRTI.Visibility = Visibility.Visible;
                        DataRevisionButton.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        PatternsRTI.Visibility = Visibility.Collapsed;
                        DataRevisionButton.Visibility = Visibility.Collapsed;
                    }

                    if (activeUser.Privileges.CanManageOntologyVersion)
                    {
                        ConfigurationManagementRTI.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ConfigurationManagementRTI.Visibility = Visibility.Collapsed;
                    }

                    if (activeUser.Privileges.CanManageAssetsStore)
                    {
                        ArtifactsRTI.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ArtifactsRTI.Visibility = Visibility.Collapsed;
                    }

                    if (activeUser.Privileges.CanManageTranslations)
                    {
                        // Translations is enabled or disabled rather than hidden, so it stays
                        // visible to users without the privilege.
                        Translations.IsEnabled = true;
                    }
                    else
                    {
                        Translations.IsEnabled = false;
                    }

                    if (activeUser.Privileges.CanManageConceptualModel)
                    {
                        ConceptualModelRTI.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ConceptualModelRTI.Visibility = Visibility.Collapsed;
                    }

                    if (activeUser.Privileges.CanManageLanguages)
                    {
                        LanguagesTB.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        LanguagesTB.Visibility = System.Windows.Visibility.Collapsed;
                    }

                    if (activeUser.Privileges.CanManageRelationShipsTypes)
                    {
                        RelationShipTaxonomiesGroupBox.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        RelationShipTaxonomiesGroupBox.Visibility = Visibility.Collapsed;
                    }

                    //Imola
                    if (activeUser.Privileges.CanUseSVN)
                    {
                        HistoricalCommitsToggleButton.Visibility = System.Windows.Visibility.Visible;
                        DataConsolidationCommitButton.Visibility = System.Windows.Visibility.Visible;
                        DataConsolidationUpdateButton.Visibility = System.Windows.Visibility.Visible;
                        PendingQualityRevisionsGroupBoxTerminology.Visibility = Visibility.Visible;       

                    }
                    else
                    {
                        HistoricalCommitsToggleButton.Visibility = System.Windows.Visibility.Collapsed;
                        DataConsolidationCommitButton.Visibility = System.Windows.Visibility.Collapsed;
                        DataConsolidationUpdateButton.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    // Overrides the earlier pattern-based DataRevisionButton setting. It also
                    // shows the release and latest-release buttons, and both import buttons.
                    if (activeUser.Privileges.CanManageSVNChanges)
                    {
                        DataRevisionButton.Visibility = System.Windows.Visibility.Visible;
                        DataConsolidationReleaseButton.Visibility = System.Windows.Visibility.Visible;
                        DataConsolidationCheckLatestReleaseButton.Visibility = System.Windows.Visibility.Visible;
                        ImportAttributesButton.Visibility = System.Windows.Visibility.Visible;
                        ImportTermsFromExcelButton.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        DataRevisionButton.Visibility = System.Windows.Visibility.Collapsed;
                        DataConsolidationReleaseButton.Visibility = System.Windows.Visibility.Collapsed;
                        DataConsolidationCheckLatestReleaseButton.Visibility = System.Windows.Visibility.Collapsed;
                    }

                    // These two relationship extraction controls are hidden for every Imola user,
                    // whatever their privileges.
                    relationshipExtractFromExcel.Visibility = Visibility.Collapsed;
                    relationshipExtractFromExcelMetadataMap.Visibility = Visibility.Collapsed;

                    if (activeUser.Privileges.CanRegisterAsQC)
                    {
                        RegisterNewChecker.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        RegisterNewChecker.Visibility = System.Windows.Visibility.Collapsed;
                    }

                    if (activeUser.Privileges.CanValidateTerms)
                    {
                        PendingQualityRevisionsToggleButton.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        PendingQualityRevisionsToggleButton.Visibility = System.Windows.Visibility.Collapsed;
                    }

                    if (activeUser.Privileges.CanSendTermsToValidate)
                    {
                        // Users who can send terms to validate get the query toggle and the Imola
                        // quality-check view, while the terminology quality-check tab is collapsed
                        // here.
                        TerminologyQualityChecksRTI.Visibility = System.Windows.Visibility.Collapsed;
                        QueryQualityRevisionsToggleButton.Visibility = System.Windows.Visibility.Visible;
                        QualityCheckTerminologyViewIMOLA.Visibility = System.Windows.Visibility.Visible;

                    }
                    else
                    {
                        QueryQualityRevisionsToggleButton.Visibility = System.Windows.Visibility.Collapsed;
                        QualityCheckTerminologyViewIMOLA.Visibility = System.Windows.Visibility.Collapsed;
                    }

                    // Role names are compared case-insensitively. A quality check contact point
                    // lands on the quality-check tab with the terminology and data consolidation
                    // tabs hidden.
                    if (string.Compare(activeUser.Role, "quality check contact point", true) == 0)
                    {
                        TerminologyQualityChecksRTI.IsSelected = true;
                        TerminologyRTI.Visibility = System.Windows.Visibility.Collapsed;
                        DataConsolidationRTI.Visibility = System.Windows.Visibility.Collapsed;

                    }
                    // The quality check admin gets the same tab selection plus hidden review and
                    // pending groups, and a collapsed ribbon.
                    if (string.Compare(activeUser.Role, "quality check admin", true) == 0)
                    {
                        QualityCheckingReviewsRibbonGroupBox.Visibility = Visibility.Collapsed;
                        TerminologyQualityChecksRTI.IsSelected = true;
                        TerminologyRTI.Visibility = System.Windows.Visibility.Collapsed;
                        DataConsolidationRTI.Visibility = System.Windows.Visibility.Collapsed;
                        PendingQualityRevisionsGroupBox.Visibility = Visibility.Collapsed;

                        // Minimize the ribbon in order to give the admin a bigger space showing all revisions from all CPs
                        RibbonMenu.IsCollapsed = true;
                    }

                    // The window title gets the active user's permission text appended after " -
                    // ". If the title is empty the result starts with " - ".
                    string strTitle = string.Empty;
                    
                     if(!string.IsNullOrWhiteSpace(this.Title))
                        strTitle = this.Title;
                        this.Title = strTitle + string.Format(" - {0}", activeUser.Permission.GetDisplayPermissionText());
                }
            }
        }

        /// <summary>
        /// Starts one ping in the background and shows the connecting icon and tooltip meanwhile.
        /// It does nothing when the worker has not been created yet, or when a ping is still
        /// running, because BackgroundWorker throws if RunWorkerAsync is called while busy.
        /// </summary>
        internal void TryToRefreshServerConnection()
        {
            if (backGroundWrkr != null
                && !backGroundWrkr.IsBusy)
            {
                ButtonCheckConnectionStatus.Icon = ConnectingCentralNodeIcon;
                ButtonCheckConnectionStatus.ToolTip = Properties.Resources.CONNECTINGTOCENTRALNODE;
                backGroundWrkr.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Creates the worker on first use, wires its work and completion handlers and runs the
        /// first check at once. The timer then requests a refresh every minute, and ticks that
        /// arrive while a ping is still running are skipped.
        /// </summary>
        private void CheckServerConnection()
        {
                if (backGroundWrkr == null)
                {
                    backGroundWrkr = new System.ComponentModel.BackgroundWorker();
                    backGroundWrkr.DoWork += BackGroundWrkr_DoWorkCheckServerConnection;
                    backGroundWrkr.RunWorkerCompleted += this.BackGroundWrkr_RunWorkerCompletedChangeStatOfConnection;
                    TryToRefreshServerConnection();
                }

                var dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
                // TimeSpan(0, 1, 0) is zero hours, one minute, zero seconds.
                dispatcherTimer.Interval = new TimeSpan(0, 1, 0);
                // DispatcherTimer ticks on the dispatcher thread, so touching ribbon controls from
                // the tick is allowed.
                dispatcherTimer.Tick += (s, a) => { this.TryToRefreshServerConnection();  };
                dispatcherTimer.Start();
        }

        /// <summary>
        /// Runs after each ping and reads the reply field set by the worker. Connected shows the
        /// host in the tooltip, with a different format outside Imola. Not connected shows the host
        /// too when one is known, otherwise a plain message.
        /// </summary>
        private void BackGroundWrkr_RunWorkerCompletedChangeStatOfConnection(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (reply)
            {
                ButtonCheckConnectionStatus.Icon = ConnectedCentralNodeIcon;

                if (Program.Imola)
                    ButtonCheckConnectionStatus.ToolTip = string.Format(Properties.Resources.CONNECTEDTOCENTRALNODE_HOST_FORMAT, dataStore.LatestHostUsedToCreateImolaSoapClient);
                else
                    ButtonCheckConnectionStatus.ToolTip = string.Format(Properties.Resources.CONNECTEDTOCENTRALNODE_ACC_HOST_FORMAT, dataStore.LatestHostUsedToCreateImolaSoapClient);
            }
            else
            {
                ButtonCheckConnectionStatus.Icon = NotConnectedCentralNodeIcon;

                if (Program.Imola)
                {
                    // The last host used to create the SOAP client may be empty when no client was
                    // ever created, so the host-free text is used then.
                    if (!string.IsNullOrWhiteSpace(dataStore.LatestHostUsedToCreateImolaSoapClient))
                        ButtonCheckConnectionStatus.ToolTip = string.Format(Properties.Resources.NOTCONNECTEDTOCENTRALNODE_HOST_FORMAT, dataStore.LatestHostUsedToCreateImolaSoapClient);
                    else
                        ButtonCheckConnectionStatus.ToolTip = Properties.Resources.NOTCONNECTEDTOCENTRALNODE;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(dataStore.LatestHostUsedToCreateImolaSoapClient))
                        ButtonCheckConnectionStatus.ToolTip = string.Format(Properties.Resources.NOTCONNECTEDTOCENTRALNODE_ACC_HOST_FORMAT, dataStore.LatestHostUsedToCreateImolaSoapClient);
                    else
                        ButtonCheckConnectionStatus.ToolTip = Properties.Resources.NOTCONNECTEDTOCENTRALNODE_ACC;
                }
            }

            // In Imola mode the quality-check tab and query toggle follow the connection state
            // every time a ping completes.
            if (Program.Imola)
            {
                // Quality check buttons are only enabled if there is a connection to the Central Node
                TerminologyQualityChecksRTI.IsEnabled = reply;
                QueryQualityRevisionsToggleButton.IsEnabled = reply;
            }
        }

        /// <summary>
        /// Runs on a background thread. It only sets the shared reply field, and all UI updates are
        /// left to the completion handler. When serviceConfigurator is null, reply keeps its
        /// previous value.
        /// </summary>
        private void BackGroundWrkr_DoWorkCheckServerConnection(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (serviceConfigurator != null)
            {
                try
                {
                    // Any exception from the ping, including one from a missing client, is caught
                    // below and counts as not connected.
                    reply = dataStore.ImolaSoapClient.Ping();
                }
                catch (Exception ex)
                {
                    // Normally, when there is no connection to the Central Node, the Ping throws.
                    // As this method is called periodically, the error is logged only once
                    // so that it does not flood the event log.
                    reply = false;
                    // The flag limits logging to the first failure for the lifetime of the window.
                    if (!DoWorkCheckServerConnectionErrorHasBeenLogged)
                    {
                        // The exception is logged only when Program.Ralsaren is set. The flag
                        // below is set either way, so later failures are never logged even if that
                        // setting changes.
                        if (Program.Ralsaren)
                            GenericLog.GetInstance().WriteException(ex);

                        DoWorkCheckServerConnectionErrorHasBeenLogged = true;
                    }
                }
            }
        }
    }
}
