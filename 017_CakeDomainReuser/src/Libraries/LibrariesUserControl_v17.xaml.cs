/*
 * Backs a WPF user control that lists the engine's libraries, quality certificates and external
 * connectors in a grid and runs the actions offered on them. Init must be called first: it builds
 * the view model, fills its Libraries collection from the data store's engine, wires the view
 * model's commands to the private handlers below and sets the DataContext, and the handlers later
 * read the _dataStore, _owner and _isSqa fields it stored. Most handlers act on SelectedLibrary or
 * SelectedLibraries, refuse to run while the engine has unsaved changes, call one engine method
 * that changes the database and report the outcome in a message box. Dropped files and the
 * connection windows become external connectors through SetOslcKmParamsAndSerialize, and the
 * static loading methods parse each connector's source, OWL through the ontology visitor and other
 * formats through a generic parser, into a working engine. File-based imports are handed to the
 * host through the events declared at the end of the class.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Engine.RmsConnections;
using Cake.Indexer;
using Cake.RepositoryConnectionManager;
using Cake.SplashScreen.SplashScreen_v18;
using Cake.Utilities;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL.DeleteErrorsWPF;
using Oslc.Km.Parsers;
using Oslc.Km.Rshp2CakeParser.Visitor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cake.DomainReuser.Libraries
{
    /// <summary>
    /// Interaction logic for LibrariesUserControl_v17.xaml
    /// </summary>
    public partial class LibrariesUserControl_v17 : System.Windows.Controls.UserControl
    {
        #region Fields

        /// <summary>
        /// When true, DeleteLibrary and DeleteQualityCertificate skip the check for unsaved engine
        /// changes; it is set only from Init's optional last argument, which defaults to false.
        /// </summary>
        private bool _isSqa;
        /// <summary>
        /// Owner passed to EditOrderWindow and KESelectorForKnowledgeInterface and used as the
        /// parent of DeleteKnowledgeInterface's message boxes; the other handlers parent their
        /// messages with Window.GetWindow(this) instead.
        /// </summary>
        private Window _owner;
        /// <summary>
        /// Source of the engine, indexer and vocabulary used by most handlers; it is null until
        /// Init runs, and the commands that reach those handlers are created only inside Init.
        /// </summary>
        private DataStore _dataStore;
        /// <summary>
        /// Injected delete routine that DeleteQualityCertificate invokes with the current row; when
        /// null, that handler shows DELETE_QUALITYCERTIFICATE_NODELETEFUNCTION instead of deleting.
        /// </summary>
        private Func<Library, bool> _deleteQualityCertificateFunction;
        #endregion

        #region Properties

        /// <summary>
        /// The grid's current row as a Library, or null when there is no grid, no current row, or
        /// the current row is of another type; single-item commands depend on it.
        /// </summary>
        internal Library SelectedLibrary
        {
            get
            {
                Library result = null;

                result = (this.MyLibrariesDataGrid?.CurrentItem as Library);

                return result;
            }
        }

        /// <summary>
        /// Selected rows together with the current row, gathered by a grid extension; null only
        /// when the grid itself is null. CanExecuteDelete and the multi-item delete handlers read
        /// this, while the re-import handlers still act on SelectedLibrary alone.
        /// </summary>
        internal IEnumerable<Library> SelectedLibraries
        {
            get
            {
                IEnumerable<Library> result = null;

                result = this.MyLibrariesDataGrid?.GetSelectedItemsIncludingCurrenItem<Library>();

                return result;
            }
        }
        #endregion

        #region Constructors

        public LibrariesUserControl_v17()
        {
            InitializeComponent();

            // A context menu is shown in its own popup outside the control's visual tree, so
            // sharing this control's name scope lets names and element bindings in the menu
            // resolve against elements of this control.
            NameScope.SetNameScope(GridContextMenu, NameScope.GetNameScope(this));     // needed to the context menu
        }

        #endregion

        #region Custom methods


        /// <summary>
        /// Always returns true. The three display flags only set view model properties, and
        /// dropping files onto the table is allowed only when external connectors are displayed,
        /// since a drop creates connectors.
        /// </summary>
        public bool Init(DataStore dataStore, bool mustDisplayLibraries, bool mustDisplayQualityCertificates, bool mustDisplayExternalConnectors, Window owner, Func<Library, bool> deleteQualityCertificateFunction, bool isSqa = false)
        {
            // A new view model on every call, so calling Init again replaces the commands and
            // flags bound to the previous one.
            this.ViewModel = new LibrariesViewModel();

            _isSqa = isSqa;
            _dataStore = dataStore;
            _owner = owner;
            _deleteQualityCertificateFunction = deleteQualityCertificateFunction;
            // When the engine exposes an observable collection, the grid binds to that same
            // instance, so libraries the engine adds or removes there show up without reloading;
            // otherwise a one-off copy of the dictionary values is made and later engine changes
            // do not appear in it.
            if (_dataStore.Engine.Libraries.ObservableCollection != null)
            {
                this.ViewModel.Libraries = _dataStore.Engine.Libraries.ObservableCollection;
            }
            else
            {
                this.ViewModel.Libraries = new ObservableCollection<Library>();
                if (_dataStore.Engine.Libraries != null && _dataStore.Engine.Libraries.Count > 0)
                {
                    foreach (Library item in _dataStore.Engine.Libraries.Values)
                    {
                        this.ViewModel.Libraries.Add(item);
                    }
                }
            }

            // Must run after Libraries is filled, because it reads that collection to set
            // AllItemsAreLibraries.
            CheckIfAllItemsAreLibraries();

            this.ViewModel.DisplayingLibraries = mustDisplayLibraries;
            this.ViewModel.DisplayingExternalConnectors = mustDisplayExternalConnectors;
            this.ViewModel.DisplayingQualityCertificates = mustDisplayQualityCertificates;

            // Import and add commands get only an action; the other commands also get a predicate,
            // either CanExecuteDelete (at least one selected or current row) or
            // CanExecuteEditExternalConnector (a current row), re-evaluated when the grid's
            // current item changes.
            this.ViewModel.ImportLibraryFromConnectionCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { ImportLibraryFromConnection(param); });
            this.ViewModel.ImportLibraryFromFileCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { ImportLibraryFromFile(param); });
            this.ViewModel.ReImportLibraryFromFileCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { return CanExecuteDelete(param); }, (param) => { ReImportLibraryFromFile(param); });
            this.ViewModel.ReImportQualityCertificateFromFileCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { return CanExecuteDelete(param); }, (param) => { ReImportQCFromFile(param); });
            this.ViewModel.AddNewExternalConnectorCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { ImportNewExternalConnector(param); });
            this.ViewModel.EditExternalConnectorCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { return CanExecuteEditExternalConnector(param); }, (param) => { EditExternalConnector(param); });
            this.ViewModel.DeleteLibraryCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { return CanExecuteDelete(param); }, (param) => { DeleteLibrary(param); });
            this.ViewModel.DeleteQualityCertificateCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { return CanExecuteDelete(param); }, (param) => { DeleteQualityCertificate(param); });
            this.ViewModel.DeleteKnowledgeInterfaceCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { return CanExecuteEditExternalConnector(param); }, (param) => { DeleteKnowledgeInterface(param); });
            this.ViewModel.LoadExternalConnectorCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { return CanExecuteEditExternalConnector(param); }, (param) => { LoadExternalConnector(param); });
            this.ViewModel.CopyToClipboardCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { return CanExecuteDelete(param); }, (param) => { OnCopyToClipboardCommandFunction(param); });
            this.ViewModel.EditOrderCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { return CanExecuteEditExternalConnector(param); }, (param) => { OnEditOrderCommandFunction(param); });
            this.ViewModel.ChangeContainerKECommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) => { return CanExecuteEditExternalConnector(param); }, (param) => { OnChangeContainerKECommand(param); });
            // Drag and drop onto the table feeds LibrariesTableView_Drop, which turns each dropped
            // file into an external connector.
            this.LibrariesTableView.AllowDrop = this.ViewModel.DisplayingExternalConnectors;

            // From here the XAML bindings resolve against this view model and its commands.
            this.DataContext = this.ViewModel;
            return true;
        }

        /// <summary>
        /// Prefers the file-drop format, which gives the full paths of all dropped files; plain
        /// dragged text is taken as one path. Returns null when the data carries neither format or
        /// when e or its data is null, so callers must test for null.
        /// </summary>
        private string[] GetFileListFromDropArgs(DragEventArgs e)
        {
            string[] result = null;

            if (e != null && e.Data != null)
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    result = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                }
                else if (e.Data.GetDataPresent(DataFormats.StringFormat))
                {
                    // Dragged text becomes a one-element array, so a path dropped as a string is
                    // handled exactly like a single dropped file.
                    result = new string[] { e.Data.GetData(DataFormats.StringFormat, false).ToString() };
                }
            }
            return result;
        }

        /// <summary>
        /// True when some library's LibUri, trimmed, equals name ignoring case; false when there is
        /// no view model, no collection or no libraries. name itself is not trimmed, so a name of
        /// "Lib " does not match a LibUri of "Lib", while "lib" does.
        /// </summary>
        private bool ExistsName(string name)
        {
            bool result = true;

            result = this.ViewModel != null && this.ViewModel.Libraries != null && this.ViewModel.Libraries.Count > 0 && this.ViewModel.Libraries.Any(t => (!string.IsNullOrWhiteSpace(t.LibUri) && string.Compare(t.LibUri.Trim(), name, true) == 0));

            return result;
        }

        /// <summary>
        /// Returns false when a free name is found, with nameToSet set to it; returns true when
        /// originalName and its five suffixed forms are all taken, leaving nameToSet unchanged.
        /// Example: with "Req" and "Req (1)" taken, the loop tests "Req (1)", then "Req (2)", which
        /// is free, so nameToSet becomes "Req (2)" and the result is false.
        /// </summary>
        private bool TryNTimesIfConnectionExists(string originalName, ref string nameToSet)
        {
            bool result = true;

            result = ExistsName(originalName);
            if (result)
            {
                // Only the suffixes 1 to 5 are tried, so six taken names in a row make the caller
                // report the file as already existing.
                for (int i = 1; i <= 5; i++)
                {
                    string attempt = string.Format("{0} ({1})", originalName, i);
                    result = ExistsName(attempt);
                    if (!result)
                    {
                        nameToSet = attempt;
                        break;
                    }
                }
            }
            else
            {
                nameToSet = originalName;
            }
            return result;
        }

        /// <summary>
        /// Creates one external connector per dropped file, named after the file name without
        /// extension and made unique with a numeric suffix when needed. Per-file problems are
        /// gathered by path and shown together in one warning after all files are processed, so one
        /// bad file does not stop the others.
        /// </summary>
        private void LibrariesTableView_Drop(object sender, DragEventArgs e)
        {
            if (this.ViewModel != null && e != null && e.Data != null)
            {
                string[] csvFilePaths = GetFileListFromDropArgs(e);
                if (csvFilePaths != null && csvFilePaths.Length > 0)
                {
                    bool anyOk = false;
                    Dictionary<string, string> errorsDictionary = new Dictionary<string, string>();
                    string connectionNameAsFileName = null;
                    string nonAlreadyExistentConnectionName = null;
                    Library creteadLibrary = null;
                    bool result = false;
                    string errorMessage = null;
                    bool thereWasSomeFileSystemMatch = false;
                    // type and subtype live outside the loop and are passed by ref, so each file's
                    // extension lookup starts from the values left by the previous file.
                    Cake.Engine.OslcKmType type = Cake.Engine.OslcKmType.UNKNOWN;
                    OslcKmSubType subtype = OslcKmSubType.UNKNOWN;
                    foreach (string csvFilePath in csvFilePaths)
                    {

                        // Reset for each file because TryNTimesIfConnectionExists leaves the name
                        // untouched when every candidate is taken.
                        nonAlreadyExistentConnectionName = string.Empty;

                        connectionNameAsFileName = Path.GetFileNameWithoutExtension(csvFilePath);

                        // A true result means the file name and its suffixed forms are all in use,
                        // so the file is reported with CONNECTION_ALREADY_EXISTS_SIMPLE_FORMAT and
                        // no connector is created for it.
                        if (TryNTimesIfConnectionExists(connectionNameAsFileName, ref nonAlreadyExistentConnectionName))
                        {
                            // el nombre del archivo ya está utilizado como nombre de una librería
                            if (!errorsDictionary.ContainsKey(csvFilePath))
                            {
                                errorsDictionary.Add(csvFilePath, string.Format(Cake.DomainReuser.Properties.Resources.CONNECTION_ALREADY_EXISTS_SIMPLE_FORMAT, connectionNameAsFileName));
                            }
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(nonAlreadyExistentConnectionName))
                            {
                                nonAlreadyExistentConnectionName = connectionNameAsFileName;
                            }

                            // A path without an extension produces neither a connector nor an
                            // error entry.
                            string csvExtension = Path.GetExtension(csvFilePath);
                            if (!string.IsNullOrWhiteSpace(csvExtension))
                            {
                                // Maps the extension to a connector type and subtype; an
                                // unrecognised extension returns false and is reported with
                                // NOT_VALID_EXTENSION_FORMAT.
                                thereWasSomeFileSystemMatch = OslcKmExtensions.GetOslcKmTypeAndSubtypeFromExtension(csvExtension, ref type, ref subtype);
                                if (thereWasSomeFileSystemMatch)
                                {
                                    string fileName = Path.GetFileName(csvFilePath);
                                    string uriString = csvFilePath;
                                    // Builds the connection string for a file-system source at the
                                    // dropped path; the subtype fills two consecutive parameters
                                    // and the remaining options are left null.
                                    string connectionStringForOslcKm = OslcKmConfigurationOptionsBase.GetConnectionStringBase(
                                        () => { return this._dataStore.Engine; },
                                        OslcKmSource.FileSystem,
                                        uriString,
                                        type,
                                        subtype,
                                        subtype,
                                        null,
                                        null,
                                        null,
                                        null);
                                    // A blank connection string, or a blank serialized URI below,
                                    // drops the file without adding an error entry.
                                    if (!string.IsNullOrWhiteSpace(connectionStringForOslcKm))
                                    {

                                        // Name, path and connection string go into a one-row
                                        // connection table serialized as the library's external
                                        // URI, with no description and no container, which
                                        // SetOslcKmParamsAndSerialize stores as 0.
                                        string serializedUri = SetOslcKmParamsAndSerialize(nonAlreadyExistentConnectionName,
                                            null,
                                            csvFilePath,
                                            connectionStringForOslcKm,
                                            null);



                                        if (!string.IsNullOrWhiteSpace(serializedUri))
                                        {

                                            // Cleared before the insert so the error text tested
                                            // below comes only from this file's attempt.
                                            errorMessage = string.Empty;
                                            // crear la LIBRERIA de interfaz
                                            result = _dataStore.Engine.InsertNewExternalLibraryInDb(serializedUri, out creteadLibrary, out errorMessage);
                                            // A failed insert is recorded only when the engine
                                            // returns error text; a failure with blank text leaves
                                            // no entry, so it does not appear in the final
                                            // warning.
                                            if (!result && !string.IsNullOrWhiteSpace(errorMessage))
                                            {
                                                if (!errorsDictionary.ContainsKey(csvFilePath))
                                                {
                                                    errorsDictionary.Add(csvFilePath, errorMessage);
                                                }
                                            }

                                            if (!anyOk)
                                            {
                                                anyOk = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Entries are keyed by full path, so a path listed twice in
                                    // one drop keeps only its first error.
                                    if (!errorsDictionary.ContainsKey(csvFilePath))
                                    {
                                        errorsDictionary.Add(csvFilePath, string.Format(DomainReuser.Properties.Resources.NOT_VALID_EXTENSION_FORMAT, csvExtension));
                                    }
                                }
                            }
                        }
                    }

                    if (errorsDictionary != null && errorsDictionary.Count > 0)
                    {
                        StringBuilder builder = new StringBuilder();
                        foreach (KeyValuePair<string, string> item in errorsDictionary)
                        {
                            // The header line is written once, before the first entry; each entry
                            // is then formatted with BULLET_FORMAT from the path and its message.
                            if (builder.Length == 0)
                            {
                                builder.AppendLine(string.Concat(DomainReuser.Properties.Resources.COULD_NOT_CREATE_FOLLOWING_CONNECTIONS, Environment.NewLine));
                            }

                            builder.AppendLine(string.Format(DomainReuser.Properties.Resources.BULLET_FORMAT, item.Key, item.Value));
                        }

                        // One warning lists every failed file; files that succeeded get no
                        // confirmation here.
                        MessageBox.Show(Window.GetWindow(this), builder.ToString(), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Sets AllItemsAreLibraries to true when no item in the bound collection is a quality
        /// certificate; a null or empty collection counts as all libraries. Called by Init and
        /// after a successful import from a connection.
        /// </summary>
        private void CheckIfAllItemsAreLibraries()
        {
            bool result = true;

            if (this.ViewModel.Libraries != null && this.ViewModel.Libraries.Count > 0)
            {
                result = this.ViewModel.Libraries.All(t => !t.IsQualityCertificate);
            }

            this.ViewModel.AllItemsAreLibraries = result;
        }

        /// <summary>
        /// Hands a file import to the OnImportLibraryFromFileNeeded subscriber, keeping the grid
        /// disabled while the handler runs. Exceptions thrown by the handler are swallowed, and the
        /// finally re-enables the grid on every path, including when there is no subscriber.
        /// </summary>
        private void ImportLibraryFromFile(object param)
        {
            try
            {
                if (this.OnImportLibraryFromFileNeeded != null)
                {
                    this.MyLibrariesDataGrid.IsEnabled = false;
                    this.OnImportLibraryFromFileNeeded.Invoke(this, new EventArgs());
                }
            }
            catch
            {

            }
            finally
            {
                this.MyLibrariesDataGrid.IsEnabled = true;
            }
        }

        /// <summary>
        /// Same pattern as ImportLibraryFromFile, passing SelectedLibrary, the grid's current row,
        /// as the library to overwrite even when several rows are selected.
        /// </summary>
        private void ReImportLibraryFromFile(object param)
        {
            try
            {
                if (this.OnReImportLibraryFromFileNeeded != null)
                {
                    this.MyLibrariesDataGrid.IsEnabled = false;
                    this.OnReImportLibraryFromFileNeeded.Invoke(this.SelectedLibrary);
                }
            }
            catch
            {

            }
            finally
            {
                this.MyLibrariesDataGrid.IsEnabled = true;
            }
        }

        /// <summary>
        /// Same pattern for a quality certificate, raised through OnReimportQCNeeded with the
        /// current row.
        /// </summary>
        private void ReImportQCFromFile(object param)
        {
            try
            {
                if (this.OnReimportQCNeeded != null)
                {
                    this.MyLibrariesDataGrid.IsEnabled = false;
                    this.OnReimportQCNeeded.Invoke(this.SelectedLibrary);
                }
            }
            catch
            {

            }
            finally
            {
                this.MyLibrariesDataGrid.IsEnabled = true;
            }
        }



        /// <summary>
        /// Imports the content of another engine, opened through a connection form, as a new
        /// library of this engine. It refuses while this engine has unsaved changes, asks the user
        /// for comments, runs the engine import, shows the outcome with its duration and offers the
        /// detailed report; afterwards subscribers are told to refresh thesaurus controls and may
        /// receive the report text.
        /// </summary>
        private void ImportLibraryFromConnection(object param)
        {
            StringBuilder durationsBuilder = null;
            string errorDetails = null;
            int newLibinternalCode = 0;
            bool result = false;

            List<EntityName> changesInItems = null;
            List<string> changesMessage = null;


            // Pending changes in the engine block the import; ChangesInEngine fills the two change
            // lists, which this method does not show to the user.
            if (_dataStore.ChangesInEngine(ref changesInItems, ref changesMessage))
            {
                MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CM_CANNOT_IMPORT_LIBRARY_DUE_TO_CHANGES_ON_ENGINE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
            }

            else
            {

                CAKEEngine anotherEngine = null;
                System.Windows.Forms.DialogResult exchangeResult = System.Windows.Forms.DialogResult.None;
                bool hasExchangedParameterValues = false;
                Cake.Engine.RqsConnectionsDataSet.RqsConnectionsRow rmsConnection = null;
                // Shows the connection form; when a connection is made anotherEngine is set and a
                // splash screen opened by the form is still showing, so the branches below close
                // it before any message box.
                Program.GetAnotherEngineFromNewConnectionForm(null, true, false, false, false, _dataStore.Engine, false, true, ref anotherEngine, ref exchangeResult, ref hasExchangedParameterValues, ref rmsConnection, 0, 0);

                // A cancelled or failed connection leaves anotherEngine null and the method ends
                // without a message.
                if (anotherEngine != null)
                {
                    // A null library definition means the other engine cannot be imported as a
                    // library, and the user is told so.
                    LibDef ldef = Cake.DomainReuser.BLL.LibrariesRepository.GetLibraryDefinitionAIOrCreateItIfDoesNotExist(anotherEngine, false);

                    if (ldef == null)
                    {
                        // hay que cerrar el splash screen abierto en GetAnotherEngineFromNewConnectionForm
                        SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
                        // Gives the closing splash form a moment before the modal message box
                        // opens.
                        Thread.Sleep(250);
                        MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CM_CANNOT_IMPORT_LIBRARY_BECAUSE_NO_LIBDEF_WAS_FOUND, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {

                        try
                        {
                            // Type, URI, description and version come from the source's library
                            // definition; the imported library's run order is fixed at 1.
                            LibType type = ldef.Type;
                            string uri = ldef.Uri;
                            string description = ldef.Description;
                            double version = ldef.Version;
                            int runOrder = 1;

                            // Modal comments dialog; its Comments value is used however the dialog
                            // was closed.
                            LibraryCommentsForm form = new LibraryCommentsForm();
                            form.Init(_dataStore, ldef);
                            form.ShowDialog();
                            string comments = form.Comments;

                            Stopwatch timer = new Stopwatch();
                            timer.Start();
                            // The engine hands back its own timer of the import; the elapsed
                            // time goes into the success message and the report.
                            result = _dataStore.Engine.ImportLibrary(anotherEngine, false, type, uri, description, version, runOrder, comments, false, out newLibinternalCode, out errorDetails, out timer, false);
                            timer.Stop();

                            // hay que cerrar el splash screen abierto en GetAnotherEngineFromNewConnectionForm
                            SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
                            Thread.Sleep(250);

                            if (result)
                            {
                                // Recomputes AllItemsAreLibraries from the bound collection after
                                // the import.
                                CheckIfAllItemsAreLibraries();

                                // Builds the report from three verbose buffers the engine filled
                                // during the import, headed by LIB_IMPORT_REPORT_HEADER;
                                // durationsBuilder is kept for the finally block, which passes it
                                // to WriteVerboseToFile.
                                durationsBuilder = _dataStore.Engine.VerboseOfCopyToProcess.GetStringVerboseFromCopyToVerbose(_dataStore.Engine.VerboseOfNotOntologyV17, _dataStore.Engine.VerboseOfItemsToDelete, Cake.DomainReuser.Properties.Resources.LIB_IMPORT_REPORT_HEADER, timer);
                                // IMPORT_LIBRARY_OK_FORMAT gets the new library's internal code
                                // and the elapsed time; answering Yes opens the report window.
                                if (MessageBox.Show(Window.GetWindow(this), String.Format(Cake.DomainReuser.Properties.Resources.IMPORT_LIBRARY_OK_FORMAT, newLibinternalCode, timer.Elapsed.ToString()), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                                {
                                    DeleteErrors.ShowErrors(durationsBuilder.ToString(), Cake.DomainReuser.Properties.Resources.LIB_IMPORT_REPORT_FORM_TITLE, Window.GetWindow(this), true);
                                }
                            }
                            else
                            {
                                // A failed import shows the engine's errorDetails inside
                                // IMPORT_LIBRARY_ERROR_FORMAT.
                                MessageBox.Show(Window.GetWindow(this), String.Format(Cake.DomainReuser.Properties.Resources.IMPORT_LIBRARY_ERROR_FORMAT, errorDetails), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions are logged and reduced to a generic warning; the finally
                            // block still notifies subscribers and closes the splash.
                            LogV15.GetInstance().WriteException(ex);
                            MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CANNOT_IMPORT_LIBRARY, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        finally
                        {
                            // Runs after success, failure or exception, so subscribers refresh
                            // their thesaurus controls even when nothing was imported; the event
                            // args are null.
                            if (RefreshThesaurusControlsAfterImport != null)
                            {
                                RefreshThesaurusControlsAfterImport.Invoke(this, null);
                            }

                            // durationsBuilder is set only after a successful import, so the
                            // report reaches WriteVerboseToFile only then and only when it holds
                            // text.
                            if (durationsBuilder != null && durationsBuilder.Length > 0)
                            {
                                if (WriteVerboseToFile != null)
                                {
                                    WriteVerboseToFile.Invoke(durationsBuilder.ToString());
                                }
                            }
                            // This close also covers the exception path, where the close after
                            // ImportLibrary may not have been reached.
                            SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Removes the selected libraries from the engine after one confirmation, stopping at the
        /// first failure. Libraries removed before that failure stay removed, and the final message
        /// only tells whether all of them succeeded.
        /// </summary>
        private void DeleteLibrary(object param)
        {
            IEnumerable<Library> libs = this.SelectedLibraries;
            if (libs != null && libs.Count() > 0)
            {

                List<EntityName> changesInItems = null;
                List<string> changesMessage = null;

                // In SQA mode the unsaved-changes check is skipped and the deletion goes ahead.
                if (!_isSqa && _dataStore.ChangesInEngine(ref changesInItems, ref changesMessage))
                {
                    MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CM_CANNOT_DELETE_LIBRARY_DUE_TO_CHANGES_ON_ENGINE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {

                    if (MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CM_DELETE_LIBRARY_CONFIRMATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        try
                        {
                            Mouse.OverrideCursor = Cursors.Wait;
                            int ix = 0;
                            bool resultOk = true;
                            // Count and ElementAt walk the sequence on each pass, and ix advances
                            // only on success, so a false result ends the loop with resultOk
                            // false. Example: with three libraries where the second fails, the
                            // first is removed and the loop stops at ix 1.
                            while (resultOk && ix < libs.Count())
                            {
                                resultOk = _dataStore.Engine.RemoveLibrary(libs.ElementAt<Library>(ix));
                                if (resultOk)
                                {
                                    ix++;
                                }
                            }

                            if (resultOk)
                            {
                                MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.DELETE_LIBRARY_OK, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                            else
                            {
                                MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.DELETE_LIBRARY_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                        }
                        catch (ReflectionTypeLoadException ex)
                        {
                            // Type-load failures go to OnReflectionException, which also logs each
                            // loader exception; any other exception is logged plainly below.
                            OnReflectionException(ex, Cake.DomainReuser.Properties.Resources.DELETE_LIBRARY_ERROR_LOG);
                        }
                        catch (Exception ex)
                        {
                            Mouse.OverrideCursor = null;
                            GenericLog.GetInstance().WriteException(ex);

                            MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.DELETE_LIBRARY_ERROR_LOG, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                        finally
                        {
                            Mouse.OverrideCursor = null;
                        }
                    }
                }


            }
        }

        /// <summary>
        /// Resets the cursor, logs the exception, then logs each loader exception's message,
        /// followed by its fusion log when it is a FileNotFoundException that carries one, with a
        /// blank line between entries. Errors while building that text are ignored so the user
        /// message is still shown; a blank messageToDisplay shows nothing.
        /// </summary>
        private void OnReflectionException(ReflectionTypeLoadException ex, string messageToDisplay)
        {
            Mouse.OverrideCursor = null;
            GenericLog.GetInstance().WriteException(ex);
            try
            {
                StringBuilder builder = new StringBuilder();
                if (ex.LoaderExceptions != null)
                {
                    foreach (Exception loaderEx in ex.LoaderExceptions)
                    {
                        builder.AppendLine(loaderEx.Message);
                        FileNotFoundException fileNotFoundException = loaderEx as FileNotFoundException;
                        if (fileNotFoundException != null)
                        {
                            // The fusion log records the assembly binding attempts, which helps
                            // locate the file that could not be loaded; it is often empty, so it
                            // is added only when present.
                            if (!string.IsNullOrEmpty(fileNotFoundException.FusionLog))
                            {
                                builder.AppendLine("Fusion Log:");
                                builder.AppendLine(fileNotFoundException.FusionLog);
                            }
                        }
                        builder.AppendLine();
                    }
                }

                string loaderErrors = builder.ToString();
                // Nothing is written when there were no loader exceptions.
                if (!string.IsNullOrWhiteSpace(loaderErrors))
                {
                    GenericLog.GetInstance().WriteCustomEntry(loaderErrors);
                }
            }
            catch (Exception)
            {
                
            }
            if (!string.IsNullOrWhiteSpace(messageToDisplay))
            {
                MessageBox.Show(Window.GetWindow(this), messageToDisplay, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Deletes the current row's quality certificate through the injected delegate, after the
        /// same unsaved-changes check and confirmation as library deletion, but for one item only.
        /// </summary>
        private void DeleteQualityCertificate(object param)
        {
            Library lib = this.SelectedLibrary;
            if (lib != null)
            {
                List<EntityName> changesInItems = null;
                List<string> changesMessage = null;

                if (!_isSqa && _dataStore.ChangesInEngine(ref changesInItems, ref changesMessage))
                {
                    MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CM_CANNOT_DELETE_QUALITYCERTIFICATE_DUE_TO_CHANGES_ON_ENGINE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {

                    // Kept before the confirmation so an exception can roll the library back if it
                    // was left in the CREATING state.
                    CAKEElementState initialState = lib.State;

                    if (MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CM_DELETE_QUALITYCERTIFICATE_CONFIRMATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        try
                        {
                            Mouse.OverrideCursor = Cursors.Wait;
                            // Without the delegate nothing is deleted and an error is shown; this
                            // method shows no success message in either case.
                            if (_deleteQualityCertificateFunction != null)
                            {
                                bool resul = _deleteQualityCertificateFunction.Invoke(lib);
                            }
                            else
                            {
                                MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.DELETE_QUALITYCERTIFICATE_NODELETEFUNCTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }



                        }
                        catch (Exception ex)
                        {
                            // Only a CREATING state is rolled back to the saved state; any other
                            // state the delegate left stays as is.
                            if (lib.State == CAKEElementState.CREATING)
                            {
                                lib.ResetStateWithoutMachineState(initialState);
                            }
                            Mouse.OverrideCursor = null;
                            GenericLog.GetInstance().WriteException(ex);

                            MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.DELETE_QUALITYCERTIFICATE_ERROR_LOG, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                        finally
                        {
                            Mouse.OverrideCursor = null;
                        }
                    }

                }

            }
        }

        /// <summary>
        /// Passed to EditOrderWindow so it can propose the engine's next external connection run
        /// order.
        /// </summary>
        private int GetNextRunOrder()
        {
            return _dataStore.Engine.GetNextExternalConnectionRunOrder();
        }

        /// <summary>
        /// Rejects a run order already used by another library in the engine, ignoring the library
        /// whose internal code is given. Example: A has order 2 and B order 3; moving A to 3 fails,
        /// keeping A at 2 passes, and with no code given any existing use of the order fails.
        /// </summary>
        private bool ValidateNewOrder(int newRunOrder, int? currentItemInternalCode)
        {
            bool result = true;

            if (_dataStore.Engine.Libraries.Values.Any(t => t.RunOrder == newRunOrder && (!currentItemInternalCode.HasValue || t.InternalCode != currentItemInternalCode.Value)))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Lets the user change the current row's run order in a dialog that checks values with
        /// ValidateNewOrder, then writes the new order to the database. A library without a run
        /// order opens the dialog at 0.
        /// </summary>
        private void OnEditOrderCommandFunction(object param)
        {
            Library selectedItem = this.SelectedLibrary;
            if(selectedItem != null)
            {
                int runOrder = 0;
                if (selectedItem.RunOrder.HasValue)
                {
                    runOrder = selectedItem.RunOrder.Value;
                }
                v17.Edit.EditOrderWindow win = new v17.Edit.EditOrderWindow();
                win.Init(this._owner, runOrder, selectedItem.InternalCode, GetNextRunOrder, ValidateNewOrder);
                bool? result1 = win.ShowDialog();
                if(result1.HasValue && result1.Value)
                {
                    // Written only on a true dialog result; cancelling or closing the dialog
                    // leaves the database untouched.
                    bool result2 = _dataStore.Engine.UpdateRunOrderInDb(selectedItem, win.ViewModel.RunOrder);
                    if(result2)
                    {
                        MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.UPDATE_EXTERNAL_CONNECTOR_OK, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.UPDATE_EXTERNAL_CONNECTOR_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a KE for the current connector, then rewrites the connector's
        /// serialized external URI with its stored name, description, server and connection string
        /// but the chosen KE's internal code as container id.
        /// </summary>
        private void OnChangeContainerKECommand(object param)
        {
            Library selectedItem = this.SelectedLibrary;
            if (selectedItem != null)
            {
                KESelectorForKnowledgeInterface w = new KESelectorForKnowledgeInterface();
                w.Owner = this._owner;
                w.Init(this._dataStore, selectedItem);
                bool? result1 = w.ShowDialog();
                // Nothing is stored unless the selector returns true and a KE was actually chosen.
                if(result1.HasValue && result1.Value && w.SelectedKE != null)
                {
                    Cake.Engine.RmsConnections.RmsConnectionsRow selectedItemExternalConnectorRow = selectedItem.ExternalConnectorRow;
                    int keCode = w.SelectedKE.InternalCode;
                    string connectionAsString = SetOslcKmParamsAndSerialize(selectedItemExternalConnectorRow.ConnectionName, selectedItemExternalConnectorRow.ConnectionDescription, selectedItemExternalConnectorRow.ConnectionServer, selectedItemExternalConnectorRow.ConnectionString, keCode);
                    System.Diagnostics.Stopwatch parseRelationTimer = new Stopwatch();
                    parseRelationTimer.Start();
                    string error = string.Empty;
                    bool result2 = _dataStore.Engine.UpdateExternalLibraryUriInDb(selectedItem, connectionAsString);
                    parseRelationTimer.Stop();
                    if(result2)
                    {
                        MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.UPDATE_EXTERNAL_CONNECTOR_OK, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        string error1 = string.Empty;
                        if (!string.IsNullOrWhiteSpace(error))
                        {
                            error1 = string.Format(Cake.DomainReuser.Properties.Resources.UPDATE_EXTERNAL_CONNECTOR_ERROR_FORMAT, error);
                        }
                        else
                        {
                            error1 = Cake.DomainReuser.Properties.Resources.UPDATE_EXTERNAL_CONNECTOR_ERROR;
                        }
                        MessageBox.Show(Window.GetWindow(this), error1, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
        }
        
        private bool ExternalConnectionNameExists_ValidationFunction(string name, int? id)
        {
            return false;
        }

        /// <summary>
        /// Builds a one-row connection table describing a REMOTEOSLCKM connection and serializes it
        /// with Library.SerializeExternalUri; the result is the string the engine stores as a
        /// library's external URI. The path fills the server and the project internal code, and its
        /// file name part becomes the project name.
        /// </summary>
        private string SetOslcKmParamsAndSerialize(string RepositoryName, string RepositoryDescritpion, string SelectedProjectFilePathProperty, string ConnectionStringForOslcKM, int? containerKeId)
        {
            RmsConnectionsDataTable dt = new RmsConnectionsDataTable().EnsureSavedConnectionColumns();
            var row = dt.NewRmsConnectionsRow();
            dt.AddRmsConnectionsRow(row);
            row.ConnectionName = RepositoryName;
            row.ConnectionDescription = RepositoryDescritpion;
            // The connection type is stored both as the enum and as its integer value.
            row.ConnectionType = RequirementManagementSystem.REMOTEOSLCKM;
            row.ConnectionTypeAsInteger = (int)RequirementManagementSystem.REMOTEOSLCKM;
            row.ConnectionServer = SelectedProjectFilePathProperty;
            // Example: a path of C:\data\reqs.csv gives a project name of reqs.csv, while the
            // server and the project internal code keep the full path.
            row.ConnectionProjectName = Path.GetFileName(SelectedProjectFilePathProperty);
            row.ConnectionProjectInternalCode = SelectedProjectFilePathProperty;
            row.ConnectionString = ConnectionStringForOslcKM;
            // No container is stored as 0, which LoadContentsFromExternalSource treats the same as
            // no container because it only acts on ids above 0.
            if (containerKeId.HasValue)
            {
                row.KeId = containerKeId.Value;
            }
            else
            {
                row.KeId = 0;
            }
            return Library.SerializeExternalUri(dt);
        }

        /// <summary>
        /// Enables single-item commands: true when the grid has a current row.
        /// </summary>
        private bool CanExecuteEditExternalConnector(object param)
        {
            return this.SelectedLibrary != null;
        }

        /// <summary>
        /// Enables multi-item commands: true when at least one row is selected or current.
        /// </summary>
        private bool CanExecuteDelete(object param)
        {
            return (this.SelectedLibraries != null && this.SelectedLibraries.Count() > 0);
        }

        /// <summary>
        /// Opens the connection window prefilled from the current connector's stored parameters
        /// and, when the user saves, re-serializes the edited name, description, URI and connection
        /// string and updates the library's external URI in the database. Nothing happens when the
        /// library has no connector row, its parameters cannot be read, or the window fails to
        /// initialise.
        /// </summary>
        private void EditExternalConnector(object param)
        {
            Library selectedItem = this.SelectedLibrary;
            if (selectedItem != null)
            {
                RmsConnectionsRow selectedItemExternalConnectorRow = selectedItem.ExternalConnectorRow;
                if (selectedItemExternalConnectorRow != null)
                {
                    RMSConnectionParameters options = selectedItemExternalConnectorRow.GetRMSConnectionParameters();
                    if (options != null)
                    {
                        bool result1;
                        OslcKmConnectionWindow connWindow = new OslcKmConnectionWindow();
                        // Differs from the call in ImportNewExternalConnector by the existing id,
                        // name, description and connection string and by a final true instead of
                        // false.
                        result1 = connWindow.InitForOslcKm(options.ConnectionId, options.RMSConnectionName, options.RMSConnectionDescription, options.RMSConnectionString, true, ExternalConnectionNameExists_ValidationFunction, () => { return this._dataStore.Indexer; }, false, null, null, Program.BannerImage.ToBitmapImage(), Program.BannerBackgroundImage.ToBitmapImage(), WindowExtension.GetActiveWindow(), true);

                        if (result1)
                        {
                            bool? result2 = connWindow.ShowDialog();

                            if (result2.HasValue && result2.Value)
                            {
                                // Saving from this window keeps the container id already stored
                                // in the connector row.
                                string connectionAsString = SetOslcKmParamsAndSerialize(connWindow.ConnectionName, connWindow.ConnectionDescription, connWindow.UriString, connWindow.ConnectionString, selectedItemExternalConnectorRow.NullableKeId);
                                System.Diagnostics.Stopwatch parseRelationTimer = new Stopwatch();
                                parseRelationTimer.Start();
                                result1 = _dataStore.Engine.UpdateExternalLibraryUriInDb(selectedItem, connectionAsString);
                                parseRelationTimer.Stop();
                                if(result1)
                                {
                                    MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.UPDATE_EXTERNAL_CONNECTOR_OK, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                                }
                                else
                                {
                                    string error1 = string.Empty;
                                    string errorToDisplay = string.Empty;
                                    if (!string.IsNullOrWhiteSpace(error1))
                                    {
                                        errorToDisplay = string.Format(Cake.DomainReuser.Properties.Resources.UPDATE_EXTERNAL_CONNECTOR_ERROR_FORMAT, error1);
                                    }
                                    else
                                    {
                                        errorToDisplay = Cake.DomainReuser.Properties.Resources.UPDATE_EXTERNAL_CONNECTOR_ERROR;
                                    }
                                    MessageBox.Show(Window.GetWindow(this), errorToDisplay, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a connector from a blank connection window: on a true dialog result the entered
        /// values are serialized with no container and inserted as a new external library, and on
        /// failure the engine's error text is shown when it has any.
        /// </summary>
        private void ImportNewExternalConnector(object param)
        {
            bool result;
            OslcKmConnectionWindow connWindow = new OslcKmConnectionWindow();
            result = connWindow.InitForOslcKm(null, string.Empty, string.Empty, string.Empty, true, ExternalConnectionNameExists_ValidationFunction, () => { return this._dataStore.Indexer; }, false, null, null, Program.BannerImage.ToBitmapImage(), Program.BannerBackgroundImage.ToBitmapImage(), WindowExtension.GetActiveWindow(), false);

            bool? newWindowResult = connWindow.ShowDialog();

            if (newWindowResult.HasValue && newWindowResult.Value)
            {
                string connectionAsString = SetOslcKmParamsAndSerialize(connWindow.ConnectionName, connWindow.ConnectionDescription, connWindow.UriString, connWindow.ConnectionString, null);
                System.Diagnostics.Stopwatch parseRelationTimer = new Stopwatch();
                parseRelationTimer.Start();
                Library externalConnector = null;
                string error = string.Empty;
                result = _dataStore.Engine.InsertNewExternalLibraryInDb(connectionAsString, out externalConnector, out error);
                parseRelationTimer.Stop();
                if (result)
                {
                    MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.IMPORT_EXTERNAL_CONNECTOR_OK, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    string errorToDisplay = string.Empty;
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        errorToDisplay = string.Format(Cake.DomainReuser.Properties.Resources.IMPORT_EXTERNAL_CONNECTOR_ERROR_FORMAT, error);
                    }
                    else
                    {
                        errorToDisplay = Cake.DomainReuser.Properties.Resources.IMPORT_EXTERNAL_CONNECTOR_ERROR;
                    }
                    MessageBox.Show(Window.GetWindow(this), errorToDisplay, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// Loads the current row's external source into this control's engine; a row without an
        /// external URI is ignored without a message.
        /// </summary>
        private void LoadExternalConnector(object param)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                Library externalSource = this.SelectedLibrary;
                if (externalSource != null && !string.IsNullOrWhiteSpace(externalSource.External_Uri))
                {
                    // Knowledge is marked as not owned by this engine, the domain is visited, and
                    // the thesaurus is refreshed afterwards.
                    LoadKnowledgeFromExternalSource(_dataStore.Engine, externalSource, false, true, true, _dataStore);
                }
            }
            catch (Exception ex)
            {
                // LoadKnowledgeFromExternalSource reports its own load errors, so this catch
                // covers failures around that call.
                Mouse.OverrideCursor = null;
                GenericLog.GetInstance().WriteException(ex);

                MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CANNOT_LOAD_EXTERNAL_CONNECTOR, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Uses no control state, so its message boxes have no owner window. It loads one library's
        /// external source through LoadContentsFromExternalSource, using the library's internal
        /// code as library id, then shows a success message; libraries without an external URI or a
        /// connector row are skipped silently.
        /// </summary>
        internal static void LoadKnowledgeFromExternalSource(CAKEEngine workingEngine, Library externalSource, bool ownerOfKnowledgeIsMyself, bool visitDomain, bool refreshThesaurusManagerInCaseOfAddingToTheDomainArtifact, DataStore dataStore)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                if (externalSource != null && !string.IsNullOrWhiteSpace(externalSource.External_Uri))
                {
                    RmsConnectionsRow row = externalSource.ExternalConnectorRow;
                    if (row != null)
                    {

                        int libInternalCode = externalSource.InternalCode;

                        LoadContentsFromExternalSource(workingEngine, row, ownerOfKnowledgeIsMyself, visitDomain, libInternalCode, refreshThesaurusManagerInCaseOfAddingToTheDomainArtifact, dataStore);

                        MessageBox.Show(Cake.DomainReuser.Properties.Resources.LOAD_EXTERNAL_CONNECTOR_OK, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }

            }
            catch (Exception ex)
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
                GenericLog.GetInstance().WriteException(ex);

                MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_LOAD_EXTERNAL_CONNECTOR, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Deletes the selected connectors, each by first deleting its associated files through
        /// DeleteRelatedAisInOntology and then removing the library, stopping at the first failure.
        /// It is refused while any knowledge interface has been loaded in this run of the program,
        /// and its messages are parented to _owner.
        /// </summary>
        private void DeleteKnowledgeInterface(object param)
        {
            IEnumerable<Library> knowledgeInterfaces = this.SelectedLibraries;

            if (knowledgeInterfaces != null)
            {
                // Checked before asking for confirmation; the warning asks the user to restart
                // before deleting.
                if (Program.AnyKnowledgeInterfaceHasBeenLoaded)
                {
                    MessageBox.Show(this._owner, Cake.DomainReuser.Properties.Resources.OPERATION_NOT_ALLOWED_DUE_TO_LOADED_KNOWLEDGE_INTERFACES_PLEASE_RESTART, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    if (MessageBox.Show(this._owner, Cake.DomainReuser.Properties.Resources.CM_DELETE_KNOWLEDGE_INTERFACE_CONFIRMATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        try
                        {
                            Mouse.OverrideCursor = Cursors.Wait;
                            int ix = 0;
                            bool resultOk = true;
                            // A failed file deletion skips RemoveLibrary for that item and ends
                            // the loop, while earlier items stay deleted. Example: for A and B
                            // where B's files cannot be deleted, A is removed and B's library
                            // remains.
                            while (resultOk && ix < knowledgeInterfaces.Count())
                            {
                                Library knowledgeInterface = knowledgeInterfaces.ElementAt(ix);

                                resultOk = DeleteRelatedAisInOntology(knowledgeInterface);

                                if (resultOk)
                                {
                                    resultOk = _dataStore.Engine.RemoveLibrary(knowledgeInterface);
                                    if (resultOk)
                                    {
                                        ix++;
                                    }
                                }
                            }

                            if (resultOk)
                            {
                                MessageBox.Show(this._owner, Cake.DomainReuser.Properties.Resources.DELETE_KNOWLEDGE_INTERFACE_OK, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                            else
                            {
                                MessageBox.Show(this._owner, Cake.DomainReuser.Properties.Resources.DELETE_KNOWLEDGE_INTERFACE_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                        }
                        catch (ReflectionTypeLoadException ex)
                        {
                            OnReflectionException(ex, Cake.DomainReuser.Properties.Resources.DELETE_KNOWLEDGE_INTERFACE_ERROR_LOG);
                        }
                        catch (Exception ex)
                        {
                            Mouse.OverrideCursor = null;
                            GenericLog.GetInstance().WriteException(ex);

                            MessageBox.Show(this._owner, Cake.DomainReuser.Properties.Resources.DELETE_KNOWLEDGE_INTERFACE_ERROR_LOG, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                        finally
                        {
                            Mouse.OverrideCursor = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the files associated with a connector, located from its stored connection
        /// string. A library without a connector row or readable parameters counts as success, so
        /// the library itself is still removed by the caller.
        /// </summary>
        private bool DeleteRelatedAisInOntology(Library library)
        {
            bool result = true;

            if (library != null)
            {
                RmsConnectionsRow libRow = library.ExternalConnectorRow;
                if (libRow != null)
                {
                    RMSConnectionParameters libParameters = libRow.GetRMSConnectionParameters();
                    if (libParameters != null)
                    {
                        result = OslcKmConfigurationOptionsBase.DeleteAssociatedFiles(libParameters.RMSConnectionString, () => { return this._dataStore.Engine; });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the grid's selected rows to the clipboard through a grid extension.
        /// </summary>
        private void OnCopyToClipboardCommandFunction(object param)
        {
            this.MyLibrariesDataGrid.CopySelectedItemsToClipboard();
        }

        /// <summary>
        /// Orders the engine's external libraries for loading: those with a positive run order
        /// first, ascending, then those with no run order or one of 0 or less, in dictionary
        /// enumeration order; other libraries are left out. Example: orders 3, none, 1 and 0 give
        /// 1, 3, then none and 0 in enumeration order. Returns null only when workingEngine is
        /// null.
        /// </summary>
        internal static List<Library> GetKnowledgeInterfacesToLoad(CAKEEngine workingEngine)
        {
            List<Library> result = null;

            if (workingEngine != null)
            {
                // OrderBy is stable, so libraries sharing a run order keep their enumeration
                // order.
                result = workingEngine.Libraries.Values.Where(library => { return library.IsExternal && library.RunOrder.HasValue && library.RunOrder.Value > 0; }).OrderBy(library=> { return library.RunOrder.Value; }).ToList();
                if(result == null)
                {
                    result = new List<Library>();
                }

                // Appends the remaining external libraries; the continue skips those with a
                // positive run order, already taken above, so no library appears twice.
                foreach(Library library in workingEngine.Libraries.Values)
                {
                    if(library.IsExternal)
                    { 
                        if (library.RunOrder.HasValue)
                        {
                            if (library.RunOrder.Value > 0)
                            {
                                continue;
                            }
                        }
                        result.Add(library);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads every external library of the working engine in the order from
        /// GetKnowledgeInterfacesToLoad and returns one result per interface with its success flag
        /// and error message. A failure in one interface is logged and recorded without stopping
        /// the rest, and the thesaurus is refreshed once at the end instead of once per interface.
        /// </summary>
        public static List<KnowledgeInterfaceLoadingResult> LoadKnowledgeFromKnowledgeInterfaces(CAKEEngine workingEngine, DataStore dataStore)
        {
            List<KnowledgeInterfaceLoadingResult> result = new List<KnowledgeInterfaceLoadingResult>();
            try
            {
                if (workingEngine != null && workingEngine.Libraries != null && workingEngine.Libraries.Count > 0)
                {
                    List<Cake.Engine.Library> knowledgeInterfaces = GetKnowledgeInterfacesToLoad(workingEngine);
                    if(knowledgeInterfaces != null && knowledgeInterfaces.Count > 0)
                    {
                        bool knowledgeInterfaceloaded = false;
                        string interfaceErrorMsg = string.Empty;
                        foreach(Library knowledgeInterface in knowledgeInterfaces)
                        {
                            try
                            {
                                // Reset per interface so a previous failure's message does not
                                // carry into a later success.
                                interfaceErrorMsg = string.Empty;
                                // Passes false for the thesaurus refresh, so dataStore is not used
                                // inside the loop; the single refresh after the loop covers all
                                // interfaces.
                                knowledgeInterfaceloaded = LoadContentsFromExternalSource(workingEngine, knowledgeInterface.ExternalConnectorRow, false, true, knowledgeInterface.InternalCode, false, dataStore);
                            }
                            catch(Exception ex)
                            {
                                knowledgeInterfaceloaded = false;
                                GenericLog.GetInstance().WriteException(ex);
                                if(ex != null && ex.Message != null)
                                {
                                    interfaceErrorMsg = ex.Message;
                                }
                            }
                            finally
                            {
                                // Added in finally so each interface gets exactly one entry,
                                // loaded or not.
                                result.Add(new KnowledgeInterfaceLoadingResult(knowledgeInterface, knowledgeInterfaceloaded, interfaceErrorMsg));
                            }
                        }

                        if (dataStore != null)
                        {
                            // Refreshed only when at least one interface was attempted.
                            dataStore.Vocabulary.ThesaurusRepository.Refresh();
                        }
                    }
                }

            }
            catch(Exception ex)
            {
                // An exception outside the per-interface handling is logged and the results
                // gathered so far are returned.
                GenericLog.GetInstance().WriteException(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns true when the OWL file is parsed, or when the non-OWL parser yields at least
        /// one artifact.
        /// </summary>
        internal static bool LoadContentsFromExternalSource(CAKEEngine workingEngine, RmsConnectionsRow externalConnector, bool ownerOfKnowledgeIsMyself, bool visitDomain, int libId, bool refreshThesaurusManagerInCaseOfAddingToTheDomainArtifact, DataStore dataStore)
        {
            bool result = false;

            // A connector without a server value, the source path or URI, returns false and
            // changes nothing, not even the hierarchy recalculation below.
            if (externalConnector != null && !string.IsNullOrWhiteSpace(externalConnector.ConnectionServer))
            {
                // The parser type is read from the stored connection string; when it holds none,
                // the source is parsed as plain text.
                OslcKmConfigurationOptionsBase externalConnectorOptions = OslcKmConfigurationOptionsBase.GetOslcKmConfigurationOptionsFromConnectionString(externalConnector.ConnectionString, () => { return workingEngine; });
                Oslc.Km.Parsers.OslcKmType extensionOslcKmType = Oslc.Km.Parsers.OslcKmType.PLAIN_TEXT;
                if (externalConnectorOptions.SelectedOslcKmTypeV1.HasValue)
                {
                    extensionOslcKmType = externalConnectorOptions.SelectedOslcKmTypeV1.Value.AdaptOslcKmTypeForParsers();
                }

                string uriString = externalConnector.ConnectionServer;
                // The connection string's additional parameters go to the generic parser, with an
                // empty CSV delimiter.
                string connectionStringForOslcKm = externalConnectorOptions.AdditionalParameters;
                string csvDelimiter = string.Empty;



                // OWL sources go through the ontology visitor; every other type goes through the
                // generic parser and OSLCRSHP2Cake.
                if (extensionOslcKmType == Oslc.Km.Parsers.OslcKmType.OWL)
                {
                    // Only this OWL path clears libId when the knowledge is owned by this engine;
                    // the other path keeps libId and hands the ownership flag to the visitor.
                    if (ownerOfKnowledgeIsMyself && libId > 0)
                    {
                        libId = 0;
                    }
                    int? KeId = externalConnector.NullableKeId;
                    Artifact asRecursiveReferenceArtifact;
                    // With visitDomain and no container KE (no id, or an id of 0 or less) the file
                    // is parsed with true as third argument and no artifact is kept; otherwise it
                    // is parsed with false and, when a KE with that code exists, attached to it.
                    // Example: KeId 0 with visitDomain true takes the first branch, KeId 7 always
                    // the second.
                    if (visitDomain && (!KeId.HasValue || KeId.Value <= 0))
                    {
                        asRecursiveReferenceArtifact = OWL2SRLVisitor4.ParseOntologyFile(uriString, workingEngine, true, libId, true);
                        // result is set once the parser returns, whatever it yields; a parser
                        // exception propagates to the caller.
                        result = true;
                    }
                    else
                    {
                        Artifact loadedArtifact = null;
                        KE ke = null;
                        loadedArtifact = OWL2SRLVisitor4.ParseOntologyFile(uriString, workingEngine, false, libId, true);
                        result = true;
                        if (KeId.HasValue && KeId.Value > 0)
                        {
                            // An unknown KE code leaves the parsed artifact unattached without an
                            // error.
                            ke = workingEngine.KEFromCode(KeId.Value);
                            if (ke != null)
                            {
                                ke.ExternalLoadedArtifactAsReferenceNoState = loadedArtifact;
                            }
                        }
                    }
                }
                else
                {

                    // A null list and an empty list both leave result false, but only a non-empty
                    // list reaches the visitor.
                    List<SRL.Artifact> srlArtifacts = OslcKmGenericParser.Parse(extensionOslcKmType, uriString, connectionStringForOslcKm, csvDelimiter, null, null, false);

                    if (srlArtifacts != null)
                    {
                        if (srlArtifacts.Count > 0)
                        {
                            result = true;
                            OSLCRSHP2Cake srl2caraber = new OSLCRSHP2Cake(workingEngine, false);
                            srl2caraber.OwnerOfKnowledgeIsMyself = ownerOfKnowledgeIsMyself;
                            srl2caraber.ExcludeTermsThatNotHaveClusters = true;
                            int? KeId = externalConnector.NullableKeId;
                            // Same branch rule as the OWL path: the domain is visited only when
                            // requested and there is no container KE above 0.
                            if (visitDomain && (!KeId.HasValue || KeId.Value <= 0))
                            {
                                foreach (SRL.Artifact artifact in srlArtifacts)
                                {
                                    srl2caraber.VisitDomainArtifact(artifact, libId, true, true, null);
                                }
                            }
                            else
                            {
                                Artifact loadedArtifact = null;
                                KE ke = null;
                                // The KE is looked up and assigned for each artifact in turn, so
                                // with several artifacts it ends up holding the last one visited.
                                foreach (SRL.Artifact artifact in srlArtifacts)
                                {
                                    loadedArtifact = srl2caraber.Visit(artifact, libId, true, true, null, false);
                                    if (KeId.HasValue && KeId.Value > 0)
                                    {
                                        ke = workingEngine.KEFromCode(KeId.Value);
                                        if (ke != null)
                                        {
                                            ke.ExternalLoadedArtifactAsReferenceNoState = loadedArtifact;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        result = false;
                    }


                }

                // Runs after both paths, including when parsing yielded nothing.
                workingEngine.CalculateAllHierarchicalStructures(workingEngine.DomainArtifact);

                // dataStore is read only here, so callers passing false may pass a null dataStore.
                if (refreshThesaurusManagerInCaseOfAddingToTheDomainArtifact)
                {
                    dataStore.Vocabulary.ThesaurusRepository.Refresh();
                }

            }


            return result;
        }

        /// <summary>
        /// Keeps the commands' enabled states in step with the current row, which CanExecuteDelete
        /// and CanExecuteEditExternalConnector read.
        /// </summary>
        private void MyLibrariesDataGrid_CurrentItemChanged(object sender, DevExpress.Xpf.Grid.CurrentItemChangedEventArgs e)
        {
            this.ViewModel.ReevaluateCommands();
        }
        #endregion

        #region Custom attributes

        /// <summary>
        /// Receives the import report text after a successful import from a connection, when the
        /// report is not empty.
        /// </summary>
        public event CopyToVerboseResult WriteVerboseToFile;
        public delegate void CopyToVerboseResult(string verboseAsString);
        /// <summary>
        /// Raised with null event args after each connection import that got past the library
        /// definition check, whether it succeeded or not.
        /// </summary>
        public event EventHandler RefreshThesaurusControlsAfterImport;
        /// <summary>
        /// Raised with empty event args so the host can run a file import while the grid is
        /// disabled.
        /// </summary>
        public event EventHandler OnImportLibraryFromFileNeeded;
        /// <summary>
        /// Raised with the current row so the host can re-import that library from a file.
        /// </summary>
        public event OnReImportLibraryEventHandler OnReImportLibraryFromFileNeeded;
        /// <summary>
        /// Raised with the current row so the host can re-import that quality certificate.
        /// </summary>
        public event OnReImportLibraryEventHandler OnReimportQCNeeded;
        /// <summary>
        /// The argument is SelectedLibrary, which is null when the grid has no current Library row.
        /// </summary>
        public delegate void OnReImportLibraryEventHandler(Library libraryToOverwrite);
        #endregion
    }
}
