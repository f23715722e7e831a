/*
 * Lets the user pick one source file and a parsing options file, and opens the editor window that
 * matches the source type to create or edit those options. Init must run first: it stores the
 * banner images and provider callbacks in fields, loads the current options path into the view
 * model, and binds the browse, clear, edit and create commands to this control's methods. Each
 * editor writes its result back only when its dialog returns true, and then replaces
 * ViewModel.ParsingOptionsFullFileName. Validate checks both child controls and the view model.
 * UpdateConfiguration writes the chosen paths back into the same options object that Init read
 * from.
 */
using System;
using System.Reflection;
using System.Windows.Media;
using Cake.Engine;
using Microsoft.Win32;
using Quarinor.Face;
using Cake.Utilities;
using System.Windows;
using System.Windows.Input;
using System.IO;
using Privara.Windows.MVVM.Commands;
using Cake.RepositoryConnectionManager.My.Resources;
using Oslc.Km.Parsers.Sql;
using KnowledgeManager.PL.Parsers.XmlToSrlParserConfiguration;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Interaction logic for OneFileAndParsingOptionsUserControl.xaml
    /// </summary>
    public partial class OneFileAndParsingOptionsUserControl : OslcKmV1BasicConfigurationUserControl
    {
        #region Properties

        /// <summary>
        /// Contructor.
        /// </summary>
        /// <remarks></remarks>
        public OneFileAndParsingOptionsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the oslc.km V1 complete uri path.
        /// </summary>
        /// <value>OslcKmV1FileNameOrUrl</value>
        /// <remarks></remarks>
        public string OslcKmV1FileNameOrUrl
        {
            get
            {
                // Read live from the child browse control each time; nothing is cached here.
                return browseFileUserControl.SelectedFilePath;
            }
        }

        /// <summary>
        /// Gets the parsing options full file name.
        /// </summary>
        /// <value>ParsingOptionsFullFileName</value>
        /// <remarks></remarks>
        public string ParsingOptionsFullFileName
        {
            get
            {
                return ViewModel.ParsingOptionsFullFileName;
            }
        }

        /// <summary>
        /// Gets the parsing options content.
        /// </summary>
        /// <value>ParsingOptionsContent</value>
        /// <remarks></remarks>
        public byte[] ParsingOptionsContent
        {
            get
            {
                // Stays null when the options path is null, empty or whitespace, so callers get
                // null rather than a read attempt on a blank name.
                byte[] fileContent = null;
                if (!string.IsNullOrWhiteSpace(ViewModel.ParsingOptionsFullFileName))
                {
                    // The file is read when this property is read, so the bytes follow the current
                    // path rather than the one Init loaded.
                    fileContent = ViewModel.ParsingOptionsFullFileName.ReadBytesFromFile();
                }

                return fileContent;
            }
        }

        /// <summary>
        /// Gets the SRL content selection configuration full file name.
        /// </summary>
        /// <value>SrlContentSelectionConfigurationFullFileName</value>
        /// <remarks></remarks>
        public string SrlContentSelectionConfigurationFullFileName
        {
            get
            {
                return srlContentSelectionUserControl.SrlContentSelectionConfigurationFullFileName;
            }
        }

        /// <summary>
        /// Gets the SRL content selection content.
        /// </summary>
        /// <value>SrlContentSelectionConfigurationContent</value>
        /// <remarks></remarks>
        public byte[] SrlContentSelectionConfigurationContent
        {
            get
            {
                return srlContentSelectionUserControl.SrlContentSelectionConfigurationContent;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inits the specified oslc km configuration options.
        /// </summary>
        /// <param name="oslcKmConfigurationOptions">The oslc km configuration options.</param>
        /// <param name="bannerImage">The banner image.</param>
        /// <param name="bannerBackgroundImage">The banner background image.</param>
        /// <param name="getIndexerFunction"></param>
        /// <param name="canUseCustomOntology">A customized ontology can be used in this step ?</param>
        /// <remarks></remarks>
        public override bool Init(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions, ImageSource bannerImage, ImageSource bannerBackgroundImage, Func<Cake.Indexer.Indexer> getIndexerFunction, bool canUseCustomOntology, Func<int?> getSelectedQualityDataBase, Func<string> getSelectedQualityDataBaseName)
        {
            // With null options, Init leaves every field, the view model and both child controls
            // untouched, and returns false.
            bool initSucceed = (oslcKmConfigurationOptions is not null);
            if (oslcKmConfigurationOptions is not null)
            {
                this.bannerImage = bannerImage;
                this.bannerBackgroundImage = bannerBackgroundImage;
                this.getIndexerFunction = getIndexerFunction;
                this.canUseCustomOntology = canUseCustomOntology;
                this.getSelectedQualityDataBase = getSelectedQualityDataBase;
                this.getSelectedQualityDataBaseName = getSelectedQualityDataBaseName;

                // The parsing options path is stored under the AdditionalParameters connection
                // parameter. UpdateConfiguration writes it back under the same key.
                ViewModel.ParsingOptionsFullFileName = oslcKmConfigurationOptions.GetStringParameterByNameFromConnectionParams(ConnectionParams.AdditionalParameters);
                ViewModel.OslcKmSource = oslcKmConfigurationOptions.SelectedOslcKmSource;
                ViewModel.OslcKmType = oslcKmConfigurationOptions.SelectedOslcKmTypeOrDefault;
                ViewModel.OslcKmSubType = oslcKmConfigurationOptions.SelectedOslcKmSubTypeOrDefault;
                // Browse and clear share one method and are told apart by its isCancel flag. Edit
                // and create share the type dispatcher and are told apart by isNew.
                ViewModel.BrowseParsingOptionsFileCommand = new DelegateCommand<object>(obj => BrowseParsingOptionsFile(false));
                ViewModel.DeleteParsingOptionsFileCommand = new DelegateCommand<object>(obj => BrowseParsingOptionsFile(true));
                ViewModel.EditParsingOptionsFileCommand = new DelegateCommand<object>(obj => CreateANewParsingOptionsFileAndSelectItOrEdit(false));
                ViewModel.CreateANewParsingOptionsFileAndSelectItCommand = new DelegateCommand<object>(obj => CreateANewParsingOptionsFileAndSelectItOrEdit(true));

                browseFileUserControl.Init(oslcKmConfigurationOptions.UriString, oslcKmConfigurationOptions.SelectedOslcKmTypeOrDefault, oslcKmConfigurationOptions.SelectedOslcKmSubType, My.Resources.Resources.ProjectSelectionTitle, Extensions.GetFileBrowserFilter(oslcKmConfigurationOptions.SelectedOslcKmTypeOrDefault, oslcKmConfigurationOptions.SelectedOslcKmSubType), null);
                // The two lambdas let the SRL control read the source file path and the options
                // path at the moment it needs them. Changes made later through the browse control
                // or the editors are therefore seen without calling Init again.
                srlContentSelectionUserControl.Init(oslcKmConfigurationOptions, bannerImage, bannerBackgroundImage, () => browseFileUserControl.SelectedFilePath, () => ViewModel.ParsingOptionsFullFileName, getIndexerFunction);
            }

            return initSucceed;
        }

        /// <summary>
        /// Browses the parsing options file.
        /// </summary>
        /// <param name="isCancel">The is cancel.</param>
        /// <remarks></remarks>
        void BrowseParsingOptionsFile(bool isCancel)
        {
            // Clearing sets the path to null without opening a dialog.
            if (isCancel)
            {
                ViewModel.ParsingOptionsFullFileName = null;
                return;
            }

            var openFileDialog = this.GetOpenFileDialogInstance();
            // If the user cancels the dialog, the previous path is kept.
            if (openFileDialog.ShowDialog() == true)
            {
                ViewModel.ParsingOptionsFullFileName = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Gets the open file dialog instance.
        /// </summary>
        /// <returns>OpenFileDialog</returns>
        /// <remarks></remarks>
        OpenFileDialog GetOpenFileDialogInstance()
        {
            var openFileDialog = new OpenFileDialog() { Title = OneFileAndParsingOptionsUserControlResources.TemplateSelectionTitle };
            openFileDialog.Filter = ViewModel.OslcKmType.GetParsingFileFilter();
            // The start folder defaults to the folder of the running assembly. When the assembly
            // location is empty, that empty value is used as it is, because Path.GetDirectoryName
            // is only called on a non-empty location.
            string assemblyLocation = Assembly.GetExecutingAssembly().Location;
            string assemblyFolder = string.IsNullOrEmpty(assemblyLocation) ? assemblyLocation : Path.GetDirectoryName(assemblyLocation);
            openFileDialog.InitialDirectory = assemblyFolder;
            // If a current options file is set and its folder still exists, the dialog opens in
            // that folder instead. RestoreDirectory puts the process working directory back after
            // the dialog closes.
            if (!string.IsNullOrEmpty(ViewModel.ParsingOptionsFullFileName) && Directory.Exists(Path.GetDirectoryName(ViewModel.ParsingOptionsFullFileName)))
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(ViewModel.ParsingOptionsFullFileName);
                openFileDialog.RestoreDirectory = true;
            }

            return openFileDialog;
        }

        /// <summary>
        /// Creates the A new parsing options file and select it.
        /// </summary>
        /// <param name="isNew">The is new.</param>
        /// <remarks></remarks>
        void CreateANewParsingOptionsFileAndSelectItOrEdit(bool isNew)
        {
            try
            {
                // Only Excel, UnstructuredInfo, Sql and Xml have an editor. Any other type returns
                // without showing anything.
                if (ViewModel.OslcKmType == OslcKmType.Excel)
                {
                    CreateANewParsingOptionsFileAndSelectItOrEdit_Excel(isNew);
                }
                else if (ViewModel.OslcKmType == OslcKmType.UnstructuredInfo)
                {
                    CreateANewParsingOptionsFileAndSelectItOrEdit_Unstructured(isNew);
                }
                else if (ViewModel.OslcKmType == OslcKmType.Sql)
                {
                    CreateANewParsingOptionsFileAndSelectItOrEdit_SQL(isNew);
                }
                else if (ViewModel.OslcKmType == OslcKmType.Xml)
                {
                    CreateANewParsingOptionsFileAndSelectItOrEdit_Xml(isNew);
                }
            }
            catch (Exception ex)
            {
                // Any exception from building or showing an editor is logged and turned into a
                // warning box owned by this control's window, so the exception does not propagate
                // out of the command.
                Cake.Engine.GenericLog.GetInstance().WriteException(ex);
                MessageBox.Show(Window.GetWindow(this), OneFileAndParsingOptionsUserControlResources.CANNOT_SHOW_PARSING_OPTIONS_WINDOW, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            finally
            {
                // Resets the cursor here too, in case an exception left the wait cursor set.
                Cursor = null;
            }
        }

        /// <summary>
        /// Creates the A new parsing options file and select it or edit it.
        /// </summary>
        /// <param name="isNew">The is new.</param>
        /// <remarks>Excel File</remarks>
        void CreateANewParsingOptionsFileAndSelectItOrEdit_Excel(bool isNew)
        {
            try
            {
                // The wait cursor covers building the editor. It is cleared just before ShowDialog
                // so the modal window does not show a busy cursor, and cleared again in finally in
                // case Init throws.
                Cursor = Cursors.Wait;
                // If there is no indexer, either because the callback is missing or because it
                // returns null, nothing is shown and the path stays unchanged.
                var indexer = getIndexerFunction?.Invoke();
                if (indexer is not null)
                {
                    var selectedQualityDataBase = getSelectedQualityDataBase?.Invoke();
                    var excelSchemaGenerator = new ExcelSchemaDefinitionV18();
                    // The editor receives the source spreadsheet path, the current options path,
                    // the indexer's repository, the selected quality database id (null when there
                    // is no callback) and the owning window.
                    excelSchemaGenerator.Init(bannerImage, bannerBackgroundImage, browseFileUserControl.SelectedFilePath, ViewModel.ParsingOptionsFullFileName, indexer.Repository, selectedQualityDataBase,Window.GetWindow(this));
                    Cursor = null;
                    var result = excelSchemaGenerator.ShowDialog();
                    if (result == true)
                    {
                        // The path is replaced only on a true dialog result. A false or null
                        // result keeps the old path.
                        ViewModel.ParsingOptionsFullFileName = excelSchemaGenerator.GeneratedFilePath;
                    }
                }
            }
            finally
            {
                Cursor = null;
            }
        }

        /// <summary>
        /// Creates the A new parsing options file and select it or edit it.
        /// </summary>
        /// <param name="isNew">The is new.</param>
        /// <remarks>Unstructured File</remarks>
        void CreateANewParsingOptionsFileAndSelectItOrEdit_Unstructured(bool isNew)
        {
            try
            {
                Cursor = Cursors.Wait;
                var indexer = getIndexerFunction?.Invoke();
                // The name is fetched before the indexer check, so this callback runs even when no
                // window is shown.
                var selectedQualityDataBaseName = getSelectedQualityDataBaseName?.Invoke();
                if (indexer is not null)
                {
                    var unstructuredGeneratorView = new UnStructuredInfoMetamodelGeneratorWindow();

                    // Unlike the Excel editor, this one receives the quality database name instead
                    // of its id, plus the custom ontology flag, and no source file path.
                    unstructuredGeneratorView.Init(bannerImage, bannerBackgroundImage, ViewModel.ParsingOptionsFullFileName, indexer.Repository, canUseCustomOntology, selectedQualityDataBaseName, Window.GetWindow(this));
                    Cursor = null;

                    if (unstructuredGeneratorView.ShowDialog() == true)
                    {
                        ViewModel.ParsingOptionsFullFileName = unstructuredGeneratorView.UnstructuredParsingOptionsFileName;
                    }
                }
            }
            finally
            {
                Cursor = null;
            }
        }



        /// <summary>
        /// Creates the A new parsing options file and select it.
        /// </summary>
        /// <param name="isNew">The is new.</param>
        /// <remarks>SQL</remarks>
        void CreateANewParsingOptionsFileAndSelectItOrEdit_SQL(bool isNew)
        {
            try
            {
                Cursor = Cursors.Wait;

                // Unlike the other editors, this one needs no indexer, so it always opens. Its
                // owner is set directly on the window instead of being passed to Init.
                var windowSqlParsersConfiguration = new OslcKmParsersSql();
                windowSqlParsersConfiguration.Owner = Window.GetWindow(this);
                // This Init takes the background image before the banner image, the reverse of the
                // order used in the other editors' calls.
                windowSqlParsersConfiguration.Init(ViewModel.ParsingOptionsFullFileName, bannerBackgroundImage, bannerImage);
                Cursor = null;
                if (windowSqlParsersConfiguration.ShowDialog() == true)
                    ViewModel.ParsingOptionsFullFileName = windowSqlParsersConfiguration.GeneratedFilePath;

            }
            finally
            {
                Cursor = null;
            }
        }

        /// <summary>
        /// Creates the A new parsing options file and select it or edit it.
        /// </summary>
        /// <param name="isNew">The is new.</param>
        /// <remarks>Xml File</remarks>
        void CreateANewParsingOptionsFileAndSelectItOrEdit_Xml(bool isNew)
        {
            try
            {
                Cursor = Cursors.Wait;
                var indexer = getIndexerFunction?.Invoke();

                if (indexer is not null)
                {
                    var selectedQualityDataBase = getSelectedQualityDataBase?.Invoke();

                    var windowXmlParserConfiguration = new XmlToSrlWindow();
                    // Receives the repository, the current options path, the source XML path, both
                    // images and the owning window.
                    windowXmlParserConfiguration.Init(indexer.Repository, ViewModel.ParsingOptionsFullFileName, browseFileUserControl.SelectedFilePath, bannerImage, bannerBackgroundImage, Window.GetWindow(this));
                    Cursor = null;

                    if (windowXmlParserConfiguration.ShowDialog() == true)
                    {
                        ViewModel.ParsingOptionsFullFileName = windowXmlParserConfiguration.GeneratedFilePath;
                    }
                }
            }
            finally
            {
                Cursor = null;
            }
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns>Boolean</returns>
        /// <remarks></remarks>
        public override bool Validate()
        {
            // The single & instead of && makes all three checks run even when an earlier one
            // fails.
            return browseFileUserControl.Validate() & srlContentSelectionUserControl.Validate() & ViewModel.IsValid();
        }

        /// <summary>
        /// Updates the configuration.
        /// </summary>
        /// <param name="oslcKmConfigurationOptions">The oslc km configuration options.</param>
        /// <remarks></remarks>
        public override void UpdateConfiguration(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
        {
            if (oslcKmConfigurationOptions is not null)
            {
                // Writes the source path and both option paths back into the configuration. A null
                // argument leaves the configuration untouched.
                oslcKmConfigurationOptions.UriString = browseFileUserControl.SelectedFilePath;
                oslcKmConfigurationOptions.UpdateParameterByName(ConnectionParams.AdditionalParameters, ViewModel.ParsingOptionsFullFileName);
                // The SRL configuration path is stored under the literal key
                // "ParsingConfigurationPath" rather than under a ConnectionParams name.
                oslcKmConfigurationOptions.UpdateParameterByName("ParsingConfigurationPath", srlContentSelectionUserControl.SrlContentSelectionConfigurationFullFileName);
            }
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// These fields are set by Init and read by the editor methods. They keep their defaults
        /// until Init receives non-null options.
        /// </summary>
        bool canUseCustomOntology = false;
        ImageSource bannerImage;
        ImageSource bannerBackgroundImage;
        /// <summary>
        /// The callbacks are invoked only when an editor opens, so each opening gets the indexer
        /// and quality database that are current at that moment.
        /// </summary>
        Func<Cake.Indexer.Indexer> getIndexerFunction;
        private Func<int?> getSelectedQualityDataBase;
        private Func<string> getSelectedQualityDataBaseName;

        #endregion
    }
}
