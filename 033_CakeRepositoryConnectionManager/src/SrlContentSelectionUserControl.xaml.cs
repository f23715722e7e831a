/*
 * Lets the user pick, clear, create or edit the configuration file that decides which artifact
 * types a source's parsing handles. Init copies the source options into the ViewModel, wires three
 * commands to the private methods and stores three callbacks, so it must run before any command
 * fires. Creating or editing calls the callbacks for the model and extra parameter paths at that
 * moment. It parses artifacts from them, builds a configuration table for the artifact types
 * found, and shows SrlContentConfigurationWindow. When that dialog is confirmed for a new file,
 * the window's generated path replaces the selected one, and
 * SrlContentSelectionConfigurationContent later reads that file's bytes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows;
using Privara.Windows.MVVM.Commands;
using System.Linq;
using Cake.Engine;
using Cake.RepositoryConnectionManager.My.Resources;
using Cake.Utilities;
using Oslc.Km.Parsers;
using OslcKmType = Cake.Engine.OslcKmType;
using OSLC.Km.Parsers.UnstructuredInfo;
using static Cake.Utilities.SRLConfiguration;
using System.Reflection;
using System.IO;
using System.Windows.Input;
using System.Windows.Media;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Interaction logic for SrlContentSelectionUserControl.xaml
    /// </summary>
    public partial class SrlContentSelectionUserControl
    {
        /// <summary>
        /// The callbacks are stored rather than called at Init, so the paths and the indexer are
        /// read from the caller when a command runs. They stay null when Init was never called or
        /// the caller passed none.
        /// </summary>
        private Func<string> _getModelFileFullPathFunction;
        private Func<Cake.Indexer.Indexer> _getIndexerFunction;
        private Func<string> _getAdditionalParameterFullPathFunction;

        public SrlContentSelectionUserControl()
        {
            InitializeComponent();
        }

        public string SrlContentSelectionConfigurationFullFileName
        {
            get { return ViewModel.SrlContentSelectionConfigurationFullFileName; }
        }

        /// <summary>
        /// With no path, or a path that is only whitespace, the result is null. Otherwise the file
        /// is read anew on every get.
        /// </summary>
        public byte[] SrlContentSelectionConfigurationContent
        {
            get
            {
                byte[] result = null;
                if (!string.IsNullOrWhiteSpace(SrlContentSelectionConfigurationFullFileName))
                {
                    result = SrlContentSelectionConfigurationFullFileName.ReadBytesFromFile();
                }
                return result;
            }
        }

        /// <summary>
        /// A null options object makes Init return false and leaves the ViewModel and callbacks
        /// untouched. A null selected type falls back to OslcKmType.Basic and a null subtype to
        /// OslcKmSubType.Main. The file path comes from the connection parameter named
        /// "ParsingConfigurationPath".
        /// </summary>
        public bool Init(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions, ImageSource bannerImage, ImageSource bannerBackgroundImage, Func<string> getModelFileFullPathFunction, Func<string> getAdditionalParameterFullPathFunction = null, Func<Cake.Indexer.Indexer> getIndexerFunction = null)
        {
            var result = false;
            if (oslcKmConfigurationOptions != null)
            {
                ViewModel.BannerImage = bannerImage;
                ViewModel.BannerBackgroundImage = bannerBackgroundImage;
                ViewModel.OslcKmSource = oslcKmConfigurationOptions.SelectedOslcKmSource;
                ViewModel.OslcKmType = oslcKmConfigurationOptions.SelectedOslcKmType ?? OslcKmType.Basic;
                ViewModel.OslcKmSubType = oslcKmConfigurationOptions.SelectedOslcKmSubType ?? OslcKmSubType.Main;
                ViewModel.SrlContentSelectionConfigurationFullFileName =
                    oslcKmConfigurationOptions.GetStringParameterByNameFromConnectionParams("ParsingConfigurationPath");
                // Browse and Delete share one method: false opens the file dialog, and true clears
                // the selected path.
                ViewModel.BrowseSrlContentSelectionConfigurationFileCommand = new DelegateCommand<object>(obj =>
                {
                    BrowseSrlContentSelectionConfigurationFile(false);
                });
                ViewModel.DeleteSrlContentSelectionConfigurationFileCommand = new DelegateCommand<object>(obj =>
                {
                    BrowseSrlContentSelectionConfigurationFile(true);
                });
                // The bool command parameter is passed through as isNew. Only when it is true does
                // the window's generated path become the selected file.
                ViewModel.CreateANewSrlContentSelectionConfigurationFileAndSelectItCommand = new DelegateCommand<bool>(isNew =>
                {
                    CreateANewSrlContentSelectionConfigurationFileAndSelectItOrEditIt(isNew);
                });
                _getIndexerFunction = getIndexerFunction;
                _getAdditionalParameterFullPathFunction = getAdditionalParameterFullPathFunction;
                _getModelFileFullPathFunction = getModelFileFullPathFunction;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// When cancel is true the path is set to null without showing any dialog. If the user
        /// closes the dialog without choosing a file, ShowDialog returns false or null and the
        /// current path stays.
        /// </summary>
        private void BrowseSrlContentSelectionConfigurationFile(bool cancel)
        {
            if (cancel)
            {
                ViewModel.SrlContentSelectionConfigurationFullFileName = null;
            }
            else
            {
                var openFileDialog = GetOpenFileDialogInstance();
                if (openFileDialog.ShowDialog().GetValueOrDefault(false))
                {
                    ViewModel.SrlContentSelectionConfigurationFullFileName = openFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// When the current path's directory exists, the dialog opens there. Otherwise
        /// InitialDirectory keeps the executing assembly's location.
        /// </summary>
        private OpenFileDialog GetOpenFileDialogInstance()
        {
            var result = new OpenFileDialog();
            result.Title = SrlContentSelectionUserControlResources.BrowseSrlContentSelectionConfigurationFileTitle;
            result.Filter = SrlContentSelectionUserControlResources.SrlContentSelectionConfigurationFileFilter;
            result.InitialDirectory = Assembly.GetExecutingAssembly().Location;
            if (!string.IsNullOrEmpty(ViewModel.SrlContentSelectionConfigurationFullFileName) &&
                Directory.Exists(Path.GetDirectoryName(ViewModel.SrlContentSelectionConfigurationFullFileName)))
            {
                result.InitialDirectory = Path.GetDirectoryName(ViewModel.SrlContentSelectionConfigurationFullFileName);
                result.RestoreDirectory = true;
            }
            return result;
        }

        /// <summary>
        /// Any exception is logged through LogV15 and not rethrown, and the finally block always
        /// restores the cursor.
        /// </summary>
        private void CreateANewSrlContentSelectionConfigurationFileAndSelectItOrEditIt(bool isNew)
        {
            try
            {
                Cursor = Cursors.Wait;
                var needsValidation = ViewModel.NeedsValidation;
                string modelFileFullPath = null;
                if (_getModelFileFullPathFunction != null)
                {
                    modelFileFullPath = _getModelFileFullPathFunction();
                }
                string additionalParameterFullPath = null;
                if (_getAdditionalParameterFullPathFunction != null)
                {
                    additionalParameterFullPath = _getAdditionalParameterFullPathFunction();
                }
                // Parsing starts when no validation is needed, or when validation is needed and a
                // model path was returned. The else branch runs only when validation is needed and
                // the model path is null or empty.
                if (!needsValidation || (needsValidation && !string.IsNullOrEmpty(modelFileFullPath)))
                {
                    var errorMessage = "";
                    var artifactListFromFile = GetArtifactsFromModelAndConfiguration(modelFileFullPath, additionalParameterFullPath, ref errorMessage);
                    if (artifactListFromFile?.Count > 0)
                    {
                        // The existing configuration file, if any, is shaped to the artifact types
                        // just parsed before the window receives it.
                        var artifactTypesToAnalyzeConfigurationTable = GetConfigurationFromArtifacts(artifactListFromFile);
                        var window = new SrlContentConfigurationWindow();
                        window.Init(artifactTypesToAnalyzeConfigurationTable, ViewModel.SrlContentSelectionConfigurationFullFileName, ViewModel.BannerImage, ViewModel.BannerBackgroundImage, Window.GetWindow(this));
                        // The wait cursor is cleared before the modal window opens, so it does not
                        // stay up while the user edits.
                        Cursor = null;
                        // ShowDialog returns a bool?, and only an explicit true counts as
                        // confirmation. A null or false result leaves the selected path as it was.
                        if (window.ShowDialog()==true)
                        {
                            if (isNew)
                            {
                                ViewModel.SrlContentSelectionConfigurationFullFileName = window.GeneratedFilePath;
                            }
                        }
                    }
                    else
                    {
                        // An empty errorMessage means parsing ran but produced no artifacts, so
                        // the generic no-results text is shown. An error set by
                        // GetArtifactsFromModelAndConfiguration is kept.
                        if (string.IsNullOrWhiteSpace(errorMessage))
                        {
                            errorMessage = SrlContentSelectionUserControlResources.PARSINGNORESULTS;
                        }
                        System.Windows.MessageBox.Show(Window.GetWindow(this), errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                else
                {
                    if (needsValidation) System.Windows.MessageBox.Show(Window.GetWindow(this),
                        SrlContentSelectionUserControlResources.NEEDSCHEMAANDPROJECT,
                        WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                    else
                        System.Windows.MessageBox.Show(Window.GetWindow(this), SrlContentSelectionUserControlResources.NEEDPROJECT,
                            WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                Cursor = null;
            }
        }

        /// <summary>
        /// If the current configuration file loads with at least one row, that table is filtered to
        /// the parsed artifact types. If the load returns null or an empty table, a default table
        /// for those types is built instead.
        /// </summary>
        private ArtifactTypeConfigurationDataTable GetConfigurationFromArtifacts(List<SRL.Artifact> artifacts)
        {
            var artifactTypes = OslcKmGenericParser.GetAllArtifactTypes(artifacts);
            ArtifactTypeConfigurationDataTable table = ArtifactTypeConfigurationDataTable.GetArtifactTypeConfigurationDataTableFromFile(ViewModel.SrlContentSelectionConfigurationFullFileName); 
            if (table?.Rows.Count > 0)
            {
                return table.FilterByArtifactTypes(artifactTypes);
            }
            return ArtifactTypeConfigurationDataTable.GetDefaultArtifactTypeConfigurationDataTable(artifactTypes);
        }

        /// <summary>
        /// Unstructured sources need an indexer from the callback. Without one, errorMessage is set
        /// and null is returned. When parsing does return results, only the first entry's artifacts
        /// are kept, taking Item2 of each value. Every other source type goes through
        /// OslcKmGenericParser, with the type mapped through the subtype first.
        /// </summary>
        private List<SRL.Artifact> GetArtifactsFromModelAndConfiguration(string modelFileFullPath, string additionalParameterFullPath, ref string errorMessage)
        {
            List<SRL.Artifact> result = null;
            //Special case for TextResources
            if (ViewModel.OslcKmType == OslcKmType.Unstructured)
            {
                Cake.Indexer.Indexer indexer = null;
                if (_getIndexerFunction != null)
                {
                    indexer = _getIndexerFunction();
                }
                if (indexer != null)
                {
                    var parser = new TrcTextProcessor();
                    var allArtifacts = parser.ParseUnstructuredFile(modelFileFullPath, additionalParameterFullPath, indexer.Repository, false);
                    if (allArtifacts?.Count > 0)
                    {
                        result = new List<SRL.Artifact>();
                        var firstDocument = allArtifacts.FirstOrDefault();
                        foreach (var artifact in firstDocument.Value)
                        {
                            result.Add(artifact.Value.Item2);
                        }
                    }
                }
                else
                {
                    errorMessage = SrlContentSelectionUserControlResources.CANNOT_CREATE_INDEXER;
                }
            }
            else
            {
                result = OslcKmGenericParser.Parse(ViewModel.OslcKmType.GetOslcKmTypeForParsers(ViewModel.OslcKmSubType).AdaptOslcKmTypeForParsers(), modelFileFullPath, additionalParameterFullPath, string.Empty, "");
            }
            return result;
        }

        /// <summary>
        /// Validation is left entirely to ViewModel.IsValid.
        /// </summary>
        public bool Validate()
        {
            return ViewModel.IsValid();
        }
    }
}
