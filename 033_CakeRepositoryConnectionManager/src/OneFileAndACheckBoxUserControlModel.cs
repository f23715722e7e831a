/*
 * View model behind the single-file control, holding the source, type, subtype and the flag for
 * loading the other files in the folder. Each setter stores the value and raises a change
 * notification under a constant property name, even when the value has not changed, so bound
 * controls refresh on every assignment.
 */
using Privara.Windows.MVVM.ViewModels;
using Cake.Engine;

namespace Cake.RepositoryConnectionManager
{
    public class OneFileAndACheckBoxUserControlModel : ValidatableViewModelBase
    {
        private OslcKmSource _oslcKmSource = default;
        private const string OslcKmSourcePropertyName = "OslcKmSource";

        private OslcKmType _oslcKmType = default;
        private const string OslcKmTypePropertyName = "OslcKmType";

        private OslcKmSubType _oslcKmSubType = default;
        /// <summary>
        /// The constant's name differs from the pattern of the others, but its text matches the
        /// OslcKmSubType property, and that text is what the notification carries.
        /// </summary>
        private const string SubOslcKmTypePropertyName = "OslcKmSubType";

        private bool _loadAllOtherXmlFilesInFolder = default;
        private const string LoadAllOtherXmlFilesInFolderPropertyName = "LoadAllOtherXmlFilesInFolder";

        public OneFileAndACheckBoxUserControlModel()
        {
        }

        public OslcKmSource OslcKmSource
        {
            get { return _oslcKmSource; }
            set
            {
                _oslcKmSource = value;
                OnPropertyChanged(OslcKmSourcePropertyName);
            }
        }

        public OslcKmType OslcKmType
        {
            get { return _oslcKmType; }
            set
            {
                _oslcKmType = value;
                OnPropertyChanged(OslcKmTypePropertyName);
            }
        }

        public OslcKmSubType OslcKmSubType
        {
            get { return _oslcKmSubType; }
            set
            {
                _oslcKmSubType = value;
                OnPropertyChanged(SubOslcKmTypePropertyName);
            }
        }

        public bool LoadAllOtherXmlFilesInFolder
        {
            get { return _loadAllOtherXmlFilesInFolder; }
            set
            {
                _loadAllOtherXmlFilesInFolder = value;
                OnPropertyChanged(LoadAllOtherXmlFilesInFolderPropertyName);
            }
        }

        /// <summary>
        /// Returns an empty string for every field name, so this model adds no field rules of its
        /// own.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            switch (fieldName)
            {
                default:
                    return string.Empty;
            }
        }
    }
}
