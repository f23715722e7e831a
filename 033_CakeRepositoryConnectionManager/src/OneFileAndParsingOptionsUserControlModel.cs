/*
 * A view model that holds an OSLC KM source, type and sub-type, the full path of a parsing options
 * file, and four commands for that file. Each property setter stores the value and raises a change
 * notification by name, so bound views refresh. The selected-file flag is derived from the path,
 * so the path setter also announces the flag. The commands are assigned by the caller; this class
 * only stores and announces them. Field validation reports nothing for any field.
 */
using System.Windows.Forms;
using Cake.Engine;
using Cake.Utilities;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.RepositoryConnectionManager
{
    public class OneFileAndParsingOptionsUserControlModel : ValidatableViewModelBase
    {
        #region private fields
        private OslcKmSource _oslcKmSource;
        /// <summary>
        /// Each name constant must equal its public property's name, or bound views never see the
        /// change.
        /// </summary>
        private const string OslcKmSourcePropertyName = "OslcKmSource";   

        private OslcKmType _oslcKmType;
        private const string OslcKmTypePropertyName = "OslcKmType";  

        private OslcKmSubType _oslcKmSubType;
        /// <summary>
        /// The constant's name differs, but its value matches the OslcKmSubType property, which is
        /// what the notification needs.
        /// </summary>
        private const string SubOslcKmTypePropertyName = "OslcKmSubType";  

        private string _parsingOptionsFullFileName;
        private const string ParsingOptionsFullFileNamePropertyName = "ParsingOptionsFullFileName";

        /// <summary>
        /// This name has no backing field: the flag is computed from _parsingOptionsFullFileName
        /// and raised only from that path's setter.
        /// </summary>
        private const string IsThereParsingOptionsFileSelectedPropertyName = "IsThereParsingOptionsFileSelected";

        /// <summary>
        /// The constructor never assigns the command fields, so each stays null until a caller sets
        /// the matching property.
        /// </summary>
        private DelegateCommand<object> _browseParsingOptionsFileCommand;
        private const string BrowseParsingOptionsFileCommandPropertyName = "BrowseParsingOptionsFileCommand";

        private DelegateCommand<object> _deleteParsingOptionsFileCommand;
        private const string DeleteParsingOptionsFileCommandPropertyName = "DeleteParsingOptionsFileCommand";     

        private DelegateCommand<object> _editParsingOptionsFileCommand;
        private const string EditParsingOptionsFileCommandPropertyName = "EditParsingOptionsFileCommand";

        private DelegateCommand<object> _createANewParsingOptionsFileAndSelectItCommand;
        private const string CreateANewParsingOptionsFileAndSelectItCommandPropertyName = "CreateANewParsingOptionsFileAndSelectItCommand";
        #endregion private fields

        #region constructor
        /// <summary>
        /// Every field keeps its default value here; callers must set the commands and the other
        /// properties afterwards.
        /// </summary>
        public OneFileAndParsingOptionsUserControlModel()
        {
        }
        #endregion constructor

        #region public properties
        public OslcKmSource OslcKmSource
        {
            get
            {
                return _oslcKmSource;
            }
            set
            {
                _oslcKmSource = value;
                // Notification fires on every assignment, even when the new value equals the old
                // one.
                OnPropertyChanged(OslcKmSourcePropertyName);
            }
        }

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

        public string ParsingOptionsFullFileName
        {
            get
            {
                return _parsingOptionsFullFileName;
            }
            set
            {
                _parsingOptionsFullFileName = value;
                OnPropertyChanged(ParsingOptionsFullFileNamePropertyName);
                // The second notification is needed because IsThereParsingOptionsFileSelected has
                // no setter of its own; without it, bindings to the flag would keep a stale value.
                OnPropertyChanged(IsThereParsingOptionsFileSelectedPropertyName);
            }
        }

        public bool IsThereParsingOptionsFileSelected
        {
            get
            {
                // Null, "" or "   " give false; "a.xml" gives true. A whitespace-only path
                // therefore counts as no file selected.
                return !string.IsNullOrWhiteSpace(_parsingOptionsFullFileName);
            }
        }

        /// <summary>
        /// The command's execute and can-execute behaviour come entirely from the delegate command
        /// the caller assigns.
        /// </summary>
        public DelegateCommand<object> BrowseParsingOptionsFileCommand
        {
            get
            {
                return _browseParsingOptionsFileCommand;
            }
            set
            {
                _browseParsingOptionsFileCommand = value;
                OnPropertyChanged(BrowseParsingOptionsFileCommandPropertyName);
            }
        }

        public DelegateCommand<object> DeleteParsingOptionsFileCommand
        {
            get
            {
                return _deleteParsingOptionsFileCommand;
            }
            set
            {
                _deleteParsingOptionsFileCommand = value;
                OnPropertyChanged(DeleteParsingOptionsFileCommandPropertyName);
            }
        }
        
        public DelegateCommand<object> EditParsingOptionsFileCommand
        {
            get
            {
                return _editParsingOptionsFileCommand;
            }
            set
            {
                _editParsingOptionsFileCommand = value;
                OnPropertyChanged(EditParsingOptionsFileCommandPropertyName);
            }
        }

        public DelegateCommand<object> CreateANewParsingOptionsFileAndSelectItCommand
        {
            get
            {
                return _createANewParsingOptionsFileAndSelectItCommand;
            }
            set
            {
                _createANewParsingOptionsFileAndSelectItCommand = value;
                OnPropertyChanged(CreateANewParsingOptionsFileAndSelectItCommandPropertyName);
            }
        }

        #endregion public properties

        #region public methods

        /// <summary>
        /// Every field name, null included, gets the same empty string; no property value is read
        /// here.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            return string.Empty;
        }

        #endregion public methods
    }
}
