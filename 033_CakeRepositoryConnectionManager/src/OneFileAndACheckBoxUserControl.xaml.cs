/*
 * User control that configures a source read from one file, with a check box asking to also load
 * the other XML files in that folder. Init copies the options into the view model and both child
 * controls. Validate asks all of them, and UpdateConfiguration writes the chosen path and
 * parameters back into an options object. The parsing configuration control is linked to the file
 * picker, reading the picker's current path through a delegate.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using Cake.Utilities;
using Cake.Engine;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Interaction logic for OneFileAndACheckBoxUserControl.xaml
    /// </summary>
    public partial class OneFileAndACheckBoxUserControl : OslcKmV1BasicConfigurationUserControl
    {
        /// <summary>
        /// Kept from the last Init that received non-null options; the same images are also passed
        /// to the parsing configuration control.
        /// </summary>
        private ImageSource bannerImage = null;
        private ImageSource bannerBackgroundImage = null;
        /// <summary>
        /// Indexer callback kept from Init and also handed to the parsing configuration control.
        /// </summary>
        private Func<Cake.Indexer.Indexer> getIndexerFunction = null;
        private Func<int?> getSelectedQualityDataBase = null;
        private Func<string> getSelectedQualityDataBaseName = null;

        /// <summary>
        /// Reads the picker's path live, so it reflects the user's edits after Init rather than the
        /// URI first held by the options.
        /// </summary>
        public string OslcKmV1FileNameOrUrl
        {
            get
            {
                return browseFileUserControl.SelectedFilePath;
            }
        }

        public bool LoadAllOtherXmlFilesInFolder
        {
            get
            {
                return ViewModel.LoadAllOtherXmlFilesInFolder;
            }
        }

        public string SrlContentSelectionConfigurationFullFileName
        {
            get
            {
                return srlContentSelectionUserControl.SrlContentSelectionConfigurationFullFileName;
            }
        }

        public byte[] SrlContentSelectionConfigurationContent
        {
            get
            {
                return srlContentSelectionUserControl.SrlContentSelectionConfigurationContent;
            }
        }

        public OneFileAndACheckBoxUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing and returns false when the options are null; otherwise it stores the
        /// arguments, sets up the view model and child controls, and returns true. The
        /// canUseCustomOntology flag is not read here. The parseDirectory parameter defaults to
        /// false when the connection parameters lack it.
        /// </summary>
        public override bool Init(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions, ImageSource bannerImage, ImageSource bannerBackgroundImage, Func<Cake.Indexer.Indexer> getIndexerFunction, bool canUseCustomOntology, Func<int?> getSelectedQualityDataBase, Func<string> getSelectedQualityDataBaseName)
        {
            if (oslcKmConfigurationOptions != null)
            {
                this.bannerImage = bannerImage;
                this.bannerBackgroundImage = bannerBackgroundImage;
                this.getIndexerFunction = getIndexerFunction;
                this.getSelectedQualityDataBase = getSelectedQualityDataBase;
                this.getSelectedQualityDataBaseName = getSelectedQualityDataBaseName;

                // Loads all other xml files in the same folder
                ViewModel.LoadAllOtherXmlFilesInFolder = oslcKmConfigurationOptions.GetBooleanParameterByNameFromConnectionParams("parseDirectory", false);
                ViewModel.OslcKmSource = oslcKmConfigurationOptions.SelectedOslcKmSource;
                ViewModel.OslcKmType = oslcKmConfigurationOptions.SelectedOslcKmTypeOrDefault;
                ViewModel.OslcKmSubType = oslcKmConfigurationOptions.SelectedOslcKmSubTypeOrDefault;
                // The file filter is built from the selected type and subtype, the same pair given
                // to the picker itself.
                this.browseFileUserControl.Init(oslcKmConfigurationOptions.UriString, oslcKmConfigurationOptions.SelectedOslcKmTypeOrDefault, oslcKmConfigurationOptions.SelectedOslcKmSubType, My.Resources.Resources.ProjectSelectionTitle, Extensions.GetFileBrowserFilter(oslcKmConfigurationOptions.SelectedOslcKmTypeOrDefault, oslcKmConfigurationOptions.SelectedOslcKmSubType));
                // Passed as a lambda so the parsing control reads whatever path the user picks
                // later, not the path known at this moment.
                this.srlContentSelectionUserControl.Init(oslcKmConfigurationOptions, bannerImage, bannerBackgroundImage, () => this.browseFileUserControl.SelectedFilePath, getIndexerFunction: getIndexerFunction);
            }
            return oslcKmConfigurationOptions != null;
        }

        public override bool Validate()
        {
            // Single & instead of && makes every check run even after an earlier one fails; the
            // result is true only when all three pass.
            return browseFileUserControl.Validate() & srlContentSelectionUserControl.Validate() & ViewModel.IsValid();
        }

        /// <summary>
        /// Writes the user's choices into the given options and ignores null options. The check box
        /// state goes to parseDirectory, the name Init reads it from, and the parsing configuration
        /// file name goes to ParsingConfigurationPath.
        /// </summary>
        public override void UpdateConfiguration(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
        {
            if (oslcKmConfigurationOptions != null)
            {
                oslcKmConfigurationOptions.UriString = browseFileUserControl.SelectedFilePath;

                // Loads all other xml files in the same folder
                oslcKmConfigurationOptions.UpdateParameterByName("parseDirectory", ViewModel.LoadAllOtherXmlFilesInFolder);
                oslcKmConfigurationOptions.UpdateParameterByName("ParsingConfigurationPath", srlContentSelectionUserControl.SrlContentSelectionConfigurationFullFileName);
            }
        }
    }
}
