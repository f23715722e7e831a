/*
 * Hosts the WPF grid of libraries and runs the import of a library from another engine connection
 * into the current data store's engine. Init stores the data store and read-only flag, and the
 * add-library menu item calls ImportLibrary. ImportLibrary stops early in read-only mode, when the
 * engine has pending changes, when no source engine is chosen, or when that engine has no library
 * definition. Otherwise it asks for comments, runs the engine import and reports the result in
 * message boxes. It then raises RefreshThesaurusControlsAfterImport, and WriteVerboseToFile when a
 * non-empty report was built, so the host can refresh and save it.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using KnowledgeManager.PL.Extensions;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.SplashScreen.SplashScreen_v18;
using Cake.Utilities;

namespace Cake.DomainReuser.Libraries
{
    /// <summary>
    /// Interaction logic for LibrariesDataGrid.xaml
    /// </summary>
    public partial class LibrariesDataGrid : UserControl
    {
        /// <summary>
        /// Carries the import report text to subscribers; LibrariesUserControl relays it under the
        /// same signature.
        /// </summary>
        public delegate void CopyToVerboseResult(string verboseAsString);
        public event CopyToVerboseResult WriteVerboseToFile;
        /// <summary>
        /// Raised from ImportLibrary's finally block, so it fires after every import attempt that
        /// passed the early checks, whether the import succeeded, failed or threw; the args are
        /// null.
        /// </summary>
        public event EventHandler RefreshThesaurusControlsAfterImport;

        #region private fields
        /// <summary>
        /// Set by Init; ImportLibrary dereferences it without a null check, so Init must be given a
        /// non-null store before the menu item is used.
        /// </summary>
        private DataStore _dataStore;
        private bool _readonlyMode;
        #endregion private fields

        /// <summary>
        /// Gives the grid's current item only when it is a Library, and null in every other case,
        /// including an empty grid.
        /// </summary>
        private Library SelectedLibrary
        {
            get
            {
                Library libToReturn = null;
                if (LibrariesWPFDataGrid != null && LibrariesWPFDataGrid.SelectedItem != null && LibrariesWPFDataGrid.SelectedItem is Library)
                {
                    libToReturn = (Library)LibrariesWPFDataGrid.SelectedItem;
                }

                return libToReturn;
            }
        }

        /// <summary>
        /// Casts each selected row to Library, so a selected row of another type throws
        /// InvalidCastException. When SelectedItems is empty it falls back to the single current
        /// item. For example, three selected rows give three entries, and no selection gives one
        /// entry or none.
        /// </summary>
        private System.Collections.Generic.List<Library> SelectedConfigurations
        {
            get
            {
                System.Collections.Generic.List<Library> configurations = new System.Collections.Generic.List<Library>();
                if (LibrariesWPFDataGrid != null && LibrariesWPFDataGrid.SelectedItems != null &&
                    LibrariesWPFDataGrid.SelectedItems.Count > 0)
                {
                    foreach (var selectedItem in LibrariesWPFDataGrid.SelectedItems)
                    {
                        configurations.Add((Library)selectedItem);
                    }
                }

                if (configurations.Count == 0)
                {
                    Library firstSelectedConfiguration = SelectedLibrary;
                    if (firstSelectedConfiguration != null)
                    {
                        configurations.Add(SelectedLibrary);
                    }
                }

                return configurations;
            }
        }

        public LibrariesDataGrid()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores both values even when dataStore is null; the false return is the only sign of
        /// that.
        /// </summary>
        public bool Init(DataStore dataStore, bool readonlyMode)
        {
            _dataStore = dataStore;
            _readonlyMode = readonlyMode;
            return _dataStore != null;
        }

        /// <summary>
        /// Each early return below happens before the try block, so neither event is raised on
        /// those paths.
        /// </summary>
        private void ImportLibrary()
        {
            if (_readonlyMode)
            {
                return;
            }

            StringBuilder stringBuilderVerboseDelete = null;
            string returnLibraryInfoIfError = null;
            int processedTerms = 0;
            bool libraryImportedOk = false;

            #region Check for changes in engine
            System.Collections.Generic.List<EntityName> changedEntity = null;
            System.Collections.Generic.List<string> objectsUsed = null;
            // Only the boolean result matters here; the lists it fills are not used.
            if (_dataStore.ChangesInEngine(ref changedEntity, ref objectsUsed))
            {
                MessageBox.Show(Properties.Resources.CM_CANNOT_IMPORT_LIBRARY_DUE_TO_CHANGES_ON_ENGINE, Program.AssemblyTitle,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            #endregion Check for changes in engine

            CAKEEngine engineFromConnection = null;
            bool extensionIsAccessible = false;
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;

            RqsConnectionsDataSet.RqsConnectionsRow selectedItemRow = null;
            // The chosen engine comes back through the ref argument; a null engine means there is
            // nothing to import, and the method ends without a message.
            Program.GetAnotherEngineFromNewConnectionForm(null, true, false, false, false, _dataStore.Engine, false, true, ref engineFromConnection, ref result, ref extensionIsAccessible,
                ref selectedItemRow);

            if (engineFromConnection == null)
            {
                return;
            }

            // The library definition is read from the source engine, and its type, URI,
            // description and version become the import arguments below.
            var libDef = LibrariesRepository.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(engineFromConnection, false);
            if (libDef == null)
            {
                // The splash screen is closed and a 250 ms pause taken before each message box
                // here, so the box is not shown while the splash screen is up.
                Cake.SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
                System.Threading.Thread.Sleep(250);
                MessageBox.Show(Properties.Resources.CM_CANNOT_IMPORT_LIBRARY_BECAUSE_NO_LIBDEF_WAS_FOUND, Program.AssemblyTitle,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            try
            {
                LibType libType = libDef.Type;
                string libUri = libDef.Uri;
                string customizations = libDef.Description;
                double libVersion = libDef.Version;
                // Every import from this control uses order 1.
                int libOrder = 1;

                LibraryCommentsForm libraryCommentsForm = new LibraryCommentsForm();
                libraryCommentsForm.Init(_dataStore, libDef);
                // The dialog is modal, and its trimmed comments are read however it was closed.
                libraryCommentsForm.ShowDialog();
                string comments = libraryCommentsForm.Comments;

                // This instance is replaced by the out argument of ImportLibrary; the returned
                // stopwatch supplies the elapsed time shown and put in the report.
                Stopwatch stopWatch = new Stopwatch();
                libraryImportedOk = _dataStore.Engine.ImportLibrary(engineFromConnection, false, libType, libUri, customizations, libVersion, libOrder, comments, false, out processedTerms,
                    out returnLibraryInfoIfError, out stopWatch, false);

                Cake.SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
                System.Threading.Thread.Sleep(250);

                if (libraryImportedOk)
                {
                    // The report is built only on success, so after a failed or thrown import
                    // stringBuilderVerboseDelete stays null and WriteVerboseToFile is not raised.
                    stringBuilderVerboseDelete = _dataStore.Engine.VerboseOfCopyToProcess.GetStringVerboseFromCopyToVerbose(_dataStore.Engine.VerboseOfNotOntologyV17, _dataStore.Engine.VerboseOfItemsToDelete,
                        Properties.Resources.LIB_IMPORT_REPORT_HEADER, stopWatch);

                    // The message shows the processed-term count and elapsed time; answering Yes
                    // opens the full report in a window owned by this control's window.
                    var userAnswer = MessageBox.Show(String.Format(Properties.Resources.IMPORT_LIBRARY_OK_FORMAT, processedTerms, stopWatch.Elapsed), Program.AssemblyTitle,
                        MessageBoxButton.YesNo, MessageBoxImage.Information);
                    if (userAnswer == MessageBoxResult.Yes)
                    {
                        KnowledgeManager.PL.DeleteErrorsWPF.DeleteErrors.ShowErrors(stringBuilderVerboseDelete.ToString(), Properties.Resources.LIB_IMPORT_REPORT_FORM_TITLE, Window.GetWindow(this), true);
                    }
                }
                else
                {
                    // returnLibraryInfoIfError, filled by the engine's out argument, is the only
                    // failure detail given to the user.
                    MessageBox.Show(String.Format(Properties.Resources.IMPORT_LIBRARY_ERROR_FORMAT, returnLibraryInfoIfError), Program.AssemblyTitle,
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                }

            }
            catch (Exception exc)
            {
                // Exceptions are logged and shown as a generic warning, and the finally block
                // still runs both events.
                LogV15.GetInstance().WriteException(exc);
                MessageBox.Show(Properties.Resources.CANNOT_IMPORT_LIBRARY, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            finally
            {
                if (RefreshThesaurusControlsAfterImport != null)
                {
                    RefreshThesaurusControlsAfterImport.Invoke(this, null);
                }

                // A success report that came out empty is not sent to subscribers.
                if (stringBuilderVerboseDelete != null && stringBuilderVerboseDelete.Length > 0)
                {
                    if (WriteVerboseToFile != null)
                    {
                        WriteVerboseToFile.Invoke(stringBuilderVerboseDelete.ToString());
                    }
                }
                // Runs on every path that entered the try block, so the splash screen is closed
                // even after an exception.
                Cake.SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
            }
        }

        private void AddNewLibraryMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ImportLibrary();
        }

        private void DeleteLibraryMenuItem_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The three menu handlers below pass straight to helper methods on the grid.
        /// </summary>
        private void SelectAllRows_Click(object sender, RoutedEventArgs e)
        {
            LibrariesWPFDataGrid.SelectedAllRows();
        }

        private void UnselectRows_Click(object sender, RoutedEventArgs e)
        {
            LibrariesWPFDataGrid.UnSelectedRows();
        }

        private void CopyToClipboard_Click(object sender, RoutedEventArgs e)
        {
            LibrariesWPFDataGrid.CopyContentToClipboard();
        }
    }
}
