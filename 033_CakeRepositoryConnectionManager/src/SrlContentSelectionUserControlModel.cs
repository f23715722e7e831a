/*
 * View model for choosing an SRL content selection configuration file together with the OSLC-KM
 * source, type and subtype; it also holds banner images and the running application's title. Most
 * setters store the value and raise a change notification under the matching name constant. The
 * file name setter notifies only when the value changes ignoring case, and it also notifies the
 * derived IsThereConfigurationFileSelected. The browse, delete and create commands are only stored
 * here; their handlers come from whoever assigns them. OnValidateField checks only the file name,
 * and only when NeedsValidation says the current type, subtype and source need a file.
 */
using Cake.Utilities;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using System.IO;
using Cake.Engine;
using Cake.RepositoryConnectionManager.My.Resources;
using System.Windows.Media;

namespace Cake.RepositoryConnectionManager
{
    public class SrlContentSelectionUserControlModel : ValidatableViewModelBase
    {
        #region ViewModelProperty: ApplicationName

        /// <summary>
        /// Read once in the constructor from GetCurrentExeTitle. The property has no setter and
        /// raises no notification, so the value stays fixed for the object's life.
        /// </summary>
        private string _applicationName;
        private const string ApplicationNamePropertyName = "ApplicationName";

        public string ApplicationName
        {
            get
            {
                return _applicationName;
            }
        }

        #endregion

        #region ViewModelProperty: BannerImage

        private ImageSource _bannerImage;
        private const string BannerImagePropertyName = "BannerImage";

        /// <summary>
        /// Gets or sets a specific image to show in the banner, on the left;
        /// its default value null
        /// </summary>
        public ImageSource BannerImage
        {

            get
            {
                //Value of the _bannerImage property.
                return _bannerImage;
            }

            set
            {
                //And raise the OnPropertyChanged event, automatically supplying the property name.
                _bannerImage = value;
                OnPropertyChanged(BannerImagePropertyName);
            }

        }

        #endregion

        #region ViewModelProperty: BannerBackgroundImage

        private ImageSource _bannerBackgroundImage;
        private const string BannerBackgroundImagePropertyName = "BannerBackgroundImage";

        /// <summary>
        /// Gets or sets a specific image to show as background in the banner; 
        /// its default value null
        /// </summary>
        public ImageSource BannerBackgroundImage
        {

            get
            {
                //Value of the _bannerBackgroundImage property.
                return _bannerBackgroundImage;
            }

            set
            {
                //And raise the OnPropertyChanged event, automatically supplying the property name.
                _bannerBackgroundImage = value;
                OnPropertyChanged(BannerBackgroundImagePropertyName);
            }

        }

        #endregion

        #region ViewModelProperty: OslcKmSource

        /// <summary>
        /// Source, type and subtype start at their enums' default values. Together they decide
        /// NeedsValidation, so changing any of them can change whether the file name counts as
        /// invalid.
        /// </summary>
        private OslcKmSource _oslcKmSource;
        private const string OslcKmSourcePropertyName = "OslcKmSource";
        /// <summary>
        /// Gets or sets the OSLC-KM source
        /// </summary>
        public OslcKmSource OslcKmSource
        {
            get
            {
                //Value of the _oslcKmSource property.
                return _oslcKmSource;
            }

            set
            {
                //And raise the OnPropertyChanged event, automatically supplying the property name.
                _oslcKmSource = value;
                OnPropertyChanged(OslcKmSourcePropertyName);
            }
        }

        #endregion

        #region ViewModelProperty: OslcKmType

        private OslcKmType _oslcKmType;
        private const string OslcKmTypePropertyName = "OslcKmType";

        public OslcKmType OslcKmType
        {
            get
            {
                return _oslcKmType;
            }
            set
            {
                _oslcKmType = value;
                OnPropertyChanged(OslcKmTypePropertyName);
            }

        }

        #endregion

        #region ViewModelProperty: OslcKmSubType

        private OslcKmSubType _oslcKmSubType;
        private const string SubOslcKmTypePropertyName = "OslcKmSubType";

        public OslcKmSubType OslcKmSubType
        {
            get
            {
                return _oslcKmSubType;
            }
            set
            {
                _oslcKmSubType = value;
                OnPropertyChanged(SubOslcKmTypePropertyName);
            }

        }

        #endregion

        #region Field: types

        private SRLConfiguration.ArtifactTypeConfigurationDataTable _artifactTypeConfigurationDataTable;

        #endregion

        #region ViewModelProperty: SrlContentSelectionConfigurationFullFileName

        private string _srlContentSelectionConfigurationFullFileName;
        private const string SrlContentSelectionConfigurationFullFileNamePropertyName = "SrlContentSelectionConfigurationFullFileName";

        public string SrlContentSelectionConfigurationFullFileName
        {
            get
            {
                return _srlContentSelectionConfigurationFullFileName;
            }
            set
            {
                // The comparison ignores case, so a path that differs only in letter case
                // (rules.xml after Rules.xml) raises no notification and keeps the old casing.
                // string.Compare orders null before every string, so going from null to an empty
                // string counts as a change, while null to null does not.
                if ((string.Compare(_srlContentSelectionConfigurationFullFileName, value, ignoreCase: true) != 0))
                {
                    _srlContentSelectionConfigurationFullFileName = value;
                    OnPropertyChanged(SrlContentSelectionConfigurationFullFileNamePropertyName);
                    // IsThereConfigurationFileSelected is computed from this field and has no
                    // setter, so it must be announced here; otherwise bound views would show a
                    // stale value.
                    OnPropertyChanged(IsThereConfigurationFileSelectedPropertyName);
                }
            }
        }

        #endregion

        #region ViewModelProperty: IsThereConfigurationFileSelected

        private const string IsThereConfigurationFileSelectedPropertyName = "IsThereConfigurationFileSelected";

        public bool IsThereConfigurationFileSelected
        {
            // A null, empty or whitespace-only path counts as no file selected.
            get { return !string.IsNullOrWhiteSpace(_srlContentSelectionConfigurationFullFileName); }
        }

        #endregion

        #region ViewModelProperty: BrowseSrlContentSelectionConfigurationFileCommand

        /// <summary>
        /// The commands are public settable properties that raise notifications, so a view bound to
        /// them picks up a handler assigned after binding.
        /// </summary>
        private DelegateCommand<object> _browseSrlContentSelectionConfigurationFileCommand;
        private const string BrowseSrlContentSelectionConfigurationFileCommandPropertyName = "BrowseSrlContentSelectionConfigurationFileCommand";

        public DelegateCommand<object> BrowseSrlContentSelectionConfigurationFileCommand
        {
            get
            {
                return _browseSrlContentSelectionConfigurationFileCommand;
            }
            set
            {
                _browseSrlContentSelectionConfigurationFileCommand = value;
                OnPropertyChanged(BrowseSrlContentSelectionConfigurationFileCommandPropertyName);
            }
        }

        #endregion

        #region ViewModelProperty: DeleteSrlContentSelectionConfigurationFileCommand

        private DelegateCommand<object> _deleteSrlContentSelectionConfigurationFileCommand;
        private const string DeleteSrlContentSelectionConfigurationFileCommandPropertyName = "DeleteSrlContentSelectionConfigurationFileCommand";

        public DelegateCommand<object> DeleteSrlContentSelectionConfigurationFileCommand
        {
            get
            {
                return _deleteSrlContentSelectionConfigurationFileCommand;
            }
            set
            {
                _deleteSrlContentSelectionConfigurationFileCommand = value;
                OnPropertyChanged(DeleteSrlContentSelectionConfigurationFileCommandPropertyName);
            }
        }

        #endregion

        #region ViewModelProperty: CreateANewSrlContentSelectionConfigurationFileAndSelectItCommand

        /// <summary>
        /// Unlike the browse and delete commands, this command takes a bool argument when it runs.
        /// </summary>
        private DelegateCommand<bool> _CreateANewSrlContentSelectionConfigurationFileAndSelectItCommand;
        private const string CreateANewSrlContentSelectionConfigurationFileAndSelectItCommandPropertyName = "CreateANewSrlContentSelectionConfigurationFileAndSelectItCommand";

        public DelegateCommand<bool> CreateANewSrlContentSelectionConfigurationFileAndSelectItCommand
        {
            get
            {
                return _CreateANewSrlContentSelectionConfigurationFileAndSelectItCommand;
            }
            set
            {
                _CreateANewSrlContentSelectionConfigurationFileAndSelectItCommand = value;
                OnPropertyChanged(CreateANewSrlContentSelectionConfigurationFileAndSelectItCommandPropertyName);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SrlContentSelectionUserControlModel class.
        /// </summary>
        public SrlContentSelectionUserControlModel()
        {
            _applicationName = WindowExtension.GetCurrentExeTitle();
        }

        #endregion

        #region Validation Functions

        /// <summary>
        /// Internal so other code in the assembly can ask whether the file is required. The answer
        /// comes from the OslcKmType extension, given the current subtype and source.
        /// </summary>
        internal bool NeedsValidation
        {
            get { return this.OslcKmType.NeedsSrlContentSelectionFile(OslcKmSubType, OslcKmSource); }
        }

        /// <summary>
        /// Returns an empty string when the field is valid or not checked, and a resource message
        /// otherwise. Emptiness is tested first, so a blank path gets its own message instead of
        /// the missing-file one. File.Exists returns false instead of throwing for malformed or
        /// inaccessible paths, so those paths also get the does-not-exist message.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            string result = string.Empty;

            if (string.Compare(fieldName, SrlContentSelectionConfigurationFullFileNamePropertyName, ignoreCase: true) == 0 && NeedsValidation)
            {
                if (string.IsNullOrWhiteSpace(SrlContentSelectionConfigurationFullFileName))
                    result = SrlContentSelectionUserControlResources.SrlContentSelectionFileIsEmpty;
                else if (!File.Exists(SrlContentSelectionConfigurationFullFileName))
                    result = SrlContentSelectionUserControlResources.SrlContentSelectionFileDoesNotExists;
            }
            else
            {
                // Every field other than the file name always validates with an empty string. The
                // file name does too when no file is required.
                return result;
            }

            return result;
        }

        #endregion
    }
}
