/*
 * Holds the editable state of a form that assigns a column name to each of six block fields: code,
 * title, description, author, creation date and modification date. It also holds the block name,
 * the sequence of selectable columns, a select and a delete command for each field, and OK and
 * Cancel commands. The six value setters raise a change notification only when the text really
 * differs. The command, ColumnsView and BlockName setters notify on every assignment. The base
 * class asks for errors through OnValidateField, which picks the matching validator, and an error
 * is reported when a value is blank or equals the SELECT_COLUMN resource text. When IsReqif is
 * true, those errors are cleared for every field except Description.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;

namespace Garravik.RmsConnectionManager
{
    public class SingleBlockWindowViewModel : Privara.Windows.MVVM.ViewModels.ValidatableViewModelBase
    {
        /// <summary>
        /// Read by ValidateSpecialFieldForReqifConfig. When true, the errors of Code, Title,
        /// Author, CreationDate and ModificationDate come back as empty strings. It starts false,
        /// so by default all six fields are validated.
        /// </summary>
        internal bool IsReqif = false;

        // PROPERTY NAME

        // Code
        private string _CodePropertyName;

        /// <summary>
        /// Backing value for Code. It is null until first assigned, and ValidateCode treats null
        /// the same as blank text.
        /// </summary>
        private string _code;

        private Privara.Windows.MVVM.Commands.CommandBase _selectCodeColumnCommand;

        /// <summary>
        /// Name raised by the SelectCodeColumnCommand setter. It has to equal the public property
        /// name, or bindings to the command will not refresh.
        /// </summary>
        private const string SelectCodeColumnCommandPropertyName = "SelectCodeColumnCommand";

        private Privara.Windows.MVVM.Commands.CommandBase _deleteCodeColumnCommand;

        /// <summary>
        /// The same naming rule holds for every command name constant below; each one is used only
        /// by its own setter.
        /// </summary>
        private const string DeleteCodeColumnCommandPropertyName = "DeleteCodeColumnCommand";
        // Title
        private string _TitlePropertyName;

        private string _title;

        private Privara.Windows.MVVM.Commands.CommandBase _selectTitleColumnCommand;

        private const string SelectTitleColumnCommandPropertyName = "SelectTitleColumnCommand";

        private Privara.Windows.MVVM.Commands.CommandBase _deleteTitleColumnCommand;

        private const string DeleteTitleColumnCommandPropertyName = "DeleteTitleColumnCommand";
        // Description
        private string _DescriptionPropertyName;

        /// <summary>
        /// Backing value for Description. ValidateDescription is the one validator that does not
        /// pass its result through the Reqif filter.
        /// </summary>
        private string _description;

        private Privara.Windows.MVVM.Commands.CommandBase _selectDescriptionColumnCommand;

        private const string SelectDescriptionColumnCommandPropertyName = "SelectDescriptionColumnCommand";

        private Privara.Windows.MVVM.Commands.CommandBase _deleteDescriptionColumnCommand;

        private const string DeleteDescriptionColumnCommandPropertyName = "DeleteDescriptionColumnCommand";
        // Author
        private string _AuthorPropertyName;

        private string _author;

        private Privara.Windows.MVVM.Commands.CommandBase _selectAuthorColumnCommand;

        private const string SelectAuthorColumnCommandPropertyName = "SelectAuthorColumnCommand";

        private Privara.Windows.MVVM.Commands.CommandBase _deleteAuthorColumnCommand;

        private const string DeleteAuthorColumnCommandPropertyName = "DeleteAuthorColumnCommand";
        // Creation Date
        private string _CreationDatePropertyName;

        private string _creationDate;

        private Privara.Windows.MVVM.Commands.CommandBase _selectCreationDateColumnCommand;

        private const string SelectCreationDateColumnCommandPropertyName = "SelectCreationDateColumnCommand";

        private Privara.Windows.MVVM.Commands.CommandBase _deleteCreationDateColumnCommand;

        private const string DeleteCreationDateColumnCommandPropertyName = "DeleteCreationDateColumnCommand";
        // Modification Date
        private string _ModificationDatePropertyName;

        private string _modificationDate;


        private Privara.Windows.MVVM.Commands.CommandBase _selectModificationDateColumnCommand;

        private const string SelectModificationDateColumnCommandPropertyName = "SelectModificationDateColumnCommand";

        private Privara.Windows.MVVM.Commands.CommandBase _deleteModificationDateColumnCommand;

        private const string DeleteModificationDateColumnCommandPropertyName = "DeleteModificationDateColumnCommand";


        /// <summary>
        /// Set in the constructor. It is raised by the ColumnsView setter on every assignment.
        /// </summary>
        private string _ColumnsViewPropertyName;

        private IEnumerable<string> _columnsView;



        /// <summary>
        /// Used only by the BlockName setter, because MainGroupboxHeader is computed and has no
        /// setter to raise its own change.
        /// </summary>
        private string _MainGroupboxHeaderPropertyName;
        // BlockName
        private string _BlockNamePropertyName;

        /// <summary>
        /// May be null. The MainGroupboxHeader getter overwrites null with an empty string the
        /// first time the header is read.
        /// </summary>
        private string _blockName;

        private Privara.Windows.MVVM.Commands.CommandBase _cancelCommand;

        private string _CancelCommandPropertyName;

        private string _OKCommandPropertyName;
        private Privara.Windows.MVVM.Commands.CommandBase _okCommand;

        /// <summary>
        /// Fills the name fields that the setters pass to OnPropertyChanged and that
        /// OnValidateField compares against. They are instance fields rather than constants, so
        /// they stay null until this body runs, after the base constructor.
        /// </summary>
        public SingleBlockWindowViewModel() : base()
        {
            _CodePropertyName = "Code";

            _TitlePropertyName = "Title";

            _DescriptionPropertyName = "Description";

            _AuthorPropertyName = "Author";

            _CreationDatePropertyName = "CreationDate";

            _ModificationDatePropertyName = "ModificationDate";

            _ColumnsViewPropertyName = "ColumnsView";

            _MainGroupboxHeaderPropertyName = "MainGroupboxHeader";

            _BlockNamePropertyName = "BlockName";

            _CancelCommandPropertyName = "CancelCommand";

            _OKCommandPropertyName = "OKCommand";
        }

        // GETTERS AND SETTERS       

        // PROPERTY NAMES

        // Code
        public string CodePropertyName
        {
            get
            {
                return _CodePropertyName;
            }
        }

        /// <summary>
        /// string.Compare decides whether anything changed, so assigning the same text again raises
        /// no notification. null sorts before every string, so going from null to an empty string
        /// still counts as a change and notifies.
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                if (string.Compare(_code, value) != 0)
                {
                    _code = value;

                    // The name used here is the same one OnValidateField matches to call
                    // ValidateCode, so a change and its validation share one key.
                    OnPropertyChanged(CodePropertyName);
                }
            }
        }

        /// <summary>
        /// Unlike the value properties, this setter has no equality check, so assigning the same
        /// command instance again still notifies.
        /// </summary>
        public Privara.Windows.MVVM.Commands.CommandBase SelectCodeColumnCommand
        {
            get
            {
                return _selectCodeColumnCommand;
            }
            set
            {
                _selectCodeColumnCommand = value;

                OnPropertyChanged(SelectCodeColumnCommandPropertyName);
            }
        }

        public Privara.Windows.MVVM.Commands.CommandBase DeleteCodeColumnCommand
        {
            get
            {
                return _deleteCodeColumnCommand;
            }
            set
            {
                _deleteCodeColumnCommand = value;

                OnPropertyChanged(DeleteCodeColumnCommandPropertyName);
            }
        }

        // Title

        public string TitlePropertyName
        {
            get
            {
                return _TitlePropertyName;
            }
        }

        /// <summary>
        /// Same change check as Code. TitlePropertyName is both the notification name and the key
        /// OnValidateField maps to ValidateTitle.
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                if (string.Compare(_title, value) != 0)
                {
                    _title = value;

                    OnPropertyChanged(TitlePropertyName);
                }
            }
        }

        /// <summary>
        /// Stored and announced without a check, like the other column commands.
        /// </summary>
        public Privara.Windows.MVVM.Commands.CommandBase SelectTitleColumnCommand
        {
            get
            {
                return _selectTitleColumnCommand;
            }
            set
            {
                _selectTitleColumnCommand = value;

                OnPropertyChanged(SelectTitleColumnCommandPropertyName);
            }
        }

        public Privara.Windows.MVVM.Commands.CommandBase DeleteTitleColumnCommand
        {
            get
            {
                return _deleteTitleColumnCommand;
            }
            set
            {
                _deleteTitleColumnCommand = value;

                OnPropertyChanged(DeleteTitleColumnCommandPropertyName);
            }
        }

        // Description

        public string DescriptionPropertyName
        {
            get
            {
                return _DescriptionPropertyName;
            }
        }
        /// <summary>
        /// Same change check as Code. Its validator keeps the error even in Reqif mode.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (string.Compare(_description, value) != 0)
                {
                    _description = value;

                    OnPropertyChanged(DescriptionPropertyName);
                }
            }
        }

        public Privara.Windows.MVVM.Commands.CommandBase SelectDescriptionColumnCommand
        {
            get
            {
                return _selectDescriptionColumnCommand;
            }
            set
            {
                _selectDescriptionColumnCommand = value;

                OnPropertyChanged(SelectDescriptionColumnCommandPropertyName);
            }
        }

        public Privara.Windows.MVVM.Commands.CommandBase DeleteDescriptionColumnCommand
        {
            get
            {
                return _deleteDescriptionColumnCommand;
            }
            set
            {
                _deleteDescriptionColumnCommand = value;

                OnPropertyChanged(DeleteDescriptionColumnCommandPropertyName);
            }
        }

        // Author

        public string AuthorPropertyName
        {
            get
            {
                return _AuthorPropertyName;
            }
        }

        /// <summary>
        /// Same change check as Code. An empty or SELECT_COLUMN value makes ValidateAuthor return
        /// ERROR_AUTHOR_COLUMN_BLANK unless IsReqif clears it.
        /// </summary>
        public string Author
        {
            get
            {
                return _author;
            }
            set
            {
                if (string.Compare(_author, value) != 0)
                {
                    _author = value;

                    OnPropertyChanged(AuthorPropertyName);
                }
            }
        }

        public Privara.Windows.MVVM.Commands.CommandBase SelectAuthorColumnCommand
        {
            get
            {
                return _selectAuthorColumnCommand;
            }
            set
            {
                _selectAuthorColumnCommand = value;

                OnPropertyChanged(SelectAuthorColumnCommandPropertyName);
            }
        }

        public Privara.Windows.MVVM.Commands.CommandBase DeleteAuthorColumnCommand
        {
            get
            {
                return _deleteAuthorColumnCommand;
            }
            set
            {
                _deleteAuthorColumnCommand = value;

                OnPropertyChanged(DeleteAuthorColumnCommandPropertyName);
            }
        }

        // Creation Date

        public string CreationDatePropertyName
        {
            get
            {
                return _CreationDatePropertyName;
            }
        }

        /// <summary>
        /// Held as a string, not a date. Validation only checks that some column other than the
        /// SELECT_COLUMN text is named.
        /// </summary>
        public string CreationDate
        {
            get
            {
                return _creationDate;
            }
            set
            {
                if (string.Compare(_creationDate, value) != 0)
                {
                    _creationDate = value;

                    OnPropertyChanged(CreationDatePropertyName);
                }
            }
        }

        public Privara.Windows.MVVM.Commands.CommandBase SelectCreationDateColumnCommand
        {
            get
            {
                return _selectCreationDateColumnCommand;
            }
            set
            {
                _selectCreationDateColumnCommand = value;

                OnPropertyChanged(SelectCreationDateColumnCommandPropertyName);
            }
        }

        public Privara.Windows.MVVM.Commands.CommandBase DeleteCreationDateColumnCommand
        {
            get
            {
                return _deleteCreationDateColumnCommand;
            }
            set
            {
                _deleteCreationDateColumnCommand = value;

                OnPropertyChanged(DeleteCreationDateColumnCommandPropertyName);
            }
        }

        // Modification Date

        public string ModificationDatePropertyName
        {
            get
            {
                return _ModificationDatePropertyName;
            }
        }

        /// <summary>
        /// Same pattern as CreationDate. Its error text is ERROR_MODIFICATION_DATE_COLUMN_BLANK.
        /// </summary>
        public string ModificationDate
        {
            get
            {
                return _modificationDate;
            }
            set
            {
                if (string.Compare(_modificationDate, value) != 0)
                {
                    _modificationDate = value;

                    OnPropertyChanged(ModificationDatePropertyName);
                }
            }
        }

        public Privara.Windows.MVVM.Commands.CommandBase SelectModificationDateColumnCommand
        {
            get
            {
                return _selectModificationDateColumnCommand;
            }
            set
            {
                _selectModificationDateColumnCommand = value;

                OnPropertyChanged(SelectModificationDateColumnCommandPropertyName);
            }
        }

        public Privara.Windows.MVVM.Commands.CommandBase DeleteModificationDateColumnCommand
        {
            get
            {
                return _deleteModificationDateColumnCommand;
            }
            set
            {
                _deleteModificationDateColumnCommand = value;

                OnPropertyChanged(DeleteModificationDateColumnCommandPropertyName);
            }
        }


        public string ColumnsViewPropertyName
        {
            get
            {
                return _ColumnsViewPropertyName;
            }
        }

        /// <summary>
        /// The sequence is stored as given, with no copy, and a notification is raised on each set,
        /// even when the same reference is assigned.
        /// </summary>
        public IEnumerable<string> ColumnsView
        {
            get
            {
                return _columnsView;
            }
            set
            {
                _columnsView = value;
                OnPropertyChanged(ColumnsViewPropertyName);
            }
        }        

        /// <summary>
        /// Private, so only code inside the class can raise the header notification through it.
        /// </summary>
        private string MainGroupboxHeaderPropertyName
        {
            get
            {
                return _MainGroupboxHeaderPropertyName;
            }
        }

        // BlockName

        private string BlockNamePropertyName
        {
            get
            {
                return _BlockNamePropertyName;
            }
        }

        /// <summary>
        /// Read-only and computed: the block name is passed as the single format argument to the
        /// GROUPBOX_COLUMN_CONFIGURATION_FOR_BLOCK_FORMAT resource on every read.
        /// </summary>
        public string MainGroupboxHeader
        {
            get
            {
                // Reading the header writes the field. After one read, a null BlockName reads back
                // as an empty string.
                if (_blockName == null)
                    _blockName = string.Empty;
                return string.Format(Garravik.RmsConnectionManager.My.Resources.Resources.GROUPBOX_COLUMN_CONFIGURATION_FOR_BLOCK_FORMAT, _blockName);
            }
        }

        /// <summary>
        /// No equality check, so every assignment raises two notifications, one for BlockName and
        /// one for the header.
        /// </summary>
        public string BlockName
        {
            get
            {
                return _blockName;
            }
            set
            {
                _blockName = value;

                OnPropertyChanged(BlockNamePropertyName);

                // The header text is derived from _blockName. Without this second notification, a
                // bound header would keep showing the old name.
                OnPropertyChanged(MainGroupboxHeaderPropertyName);
            }
        }

        /// <summary>
        /// Applies the IsReqif switch to one field's error. If IsReqif is true and the message has
        /// visible text, an empty string is returned; in every other case the message comes back
        /// unchanged. Example: with IsReqif true, ERROR_TITLE_COLUMN_BLANK goes in and an empty
        /// string comes out; with IsReqif false, it is returned as is.
        /// </summary>
        private string ValidateSpecialFieldForReqifConfig(string errorMsg)
        {
            // In a Reqif connection, these fields are not reported in error

            if (IsReqif && !string.IsNullOrWhiteSpace(errorMsg))
            {
                errorMsg = string.Empty;
            }
            return errorMsg;
        }

        /// <summary>
        /// Maps a field name to its validator with Visual Basic string comparison. Passing false
        /// selects a binary, case-sensitive match, and null compares equal to an empty string. A
        /// name matching none of the six value properties, such as BlockName or ColumnsView,
        /// returns an empty string, meaning no error.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            string error = string.Empty;

            // validation
            if (Operators.CompareString(fieldName, CodePropertyName, false) == 0) // Code
            {
                error = ValidateCode();
            }
            else if (Operators.CompareString(fieldName, TitlePropertyName, false) == 0) // Title
            {
                error = ValidateTitle();
            }
            else if (Operators.CompareString(fieldName, DescriptionPropertyName, false) == 0) // Description
            {
                error = ValidateDescription();
            }
            else if (Operators.CompareString(fieldName, AuthorPropertyName, false) == 0) // Author
            {
                error = ValidateAuthor();
            }
            else if (Operators.CompareString(fieldName, CreationDatePropertyName, false) == 0) // Creation Date
            {
                error = ValidateCreationDate();
            }
            else if (Operators.CompareString(fieldName, ModificationDatePropertyName, false) == 0) // Modification Date
            {
                error = ValidateModificationDate();
            }
            return error;
        }

        /// <summary>
        /// Two inputs fail: null, empty or whitespace-only text, and text exactly equal to the
        /// SELECT_COLUMN resource under string.Compare's culture-sensitive, case-sensitive rules.
        /// Both give the same message before the Reqif filter runs.
        /// </summary>
        private string ValidateAuthor()
        {
            string authorError = string.Empty;

            if (String.IsNullOrWhiteSpace(_author))
            {
                {
                    authorError = Garravik.RmsConnectionManager.My.Resources.Resources.ERROR_AUTHOR_COLUMN_BLANK;
                }
            }
            else if (String.Compare(_author, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                // A value equal to the SELECT_COLUMN text is treated as no column chosen, so it
                // gets the same blank-column message as empty input.
                authorError = My.Resources.Resources.ERROR_AUTHOR_COLUMN_BLANK;
            }

            return ValidateSpecialFieldForReqifConfig(authorError);
        }

        /// <summary>
        /// Same two checks as ValidateAuthor, with ERROR_CODE_COLUMN_BLANK as the message. The
        /// result passes through the Reqif filter.
        /// </summary>
        private string ValidateCode()
        {
            string codeError = string.Empty;

            if (String.IsNullOrWhiteSpace(_code))
            {
                {
                    codeError = Garravik.RmsConnectionManager.My.Resources.Resources.ERROR_CODE_COLUMN_BLANK;
                }
            }
            else if (String.Compare(_code, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                codeError = My.Resources.Resources.ERROR_CODE_COLUMN_BLANK;
            }
            // With IsReqif true, a blank Code is reported as valid.
            return ValidateSpecialFieldForReqifConfig(codeError);
        }

        /// <summary>
        /// Same checks as the other validators, applied to _creationDate, with the Reqif filter on
        /// the result.
        /// </summary>
        private string ValidateCreationDate()
        {
            string createDateError = string.Empty;

            if (String.IsNullOrWhiteSpace(_creationDate))
            {
                {
                    createDateError = Garravik.RmsConnectionManager.My.Resources.Resources.ERROR_CREATION_DATE_COLUMN_BLANK;
                }
            }
            else if (String.Compare(_creationDate, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                createDateError = My.Resources.Resources.ERROR_CREATION_DATE_COLUMN_BLANK;
            }

            return ValidateSpecialFieldForReqifConfig(createDateError);
        }

        /// <summary>
        /// Same two checks as the others, but the message is returned directly rather than through
        /// ValidateSpecialFieldForReqifConfig. A blank or SELECT_COLUMN Description therefore stays
        /// an error even when IsReqif is true.
        /// </summary>
        private string ValidateDescription()
        {
            string descriptionError = string.Empty;

            if (String.IsNullOrWhiteSpace(_description))
            {
                {
                    descriptionError = Garravik.RmsConnectionManager.My.Resources.Resources.ERROR_DESCRIPTION_COLUMN_BLANK;
                }
            }
            else if (String.Compare(_description, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                descriptionError = My.Resources.Resources.ERROR_DESCRIPTION_COLUMN_BLANK;
            }
            return descriptionError;
        }

        /// <summary>
        /// Same checks applied to _modificationDate. Like CreationDate, the value is never parsed
        /// as a date.
        /// </summary>
        private string ValidateModificationDate()
        {
            string modificationDateError = string.Empty;

            if (String.IsNullOrWhiteSpace(_modificationDate))
            {
                {
                    modificationDateError = Garravik.RmsConnectionManager.My.Resources.Resources.ERROR_MODIFICATION_DATE_COLUMN_BLANK;
                }
            }
            else if (String.Compare(_modificationDate, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                modificationDateError = My.Resources.Resources.ERROR_MODIFICATION_DATE_COLUMN_BLANK;
            }

            return ValidateSpecialFieldForReqifConfig(modificationDateError);
        }

        /// <summary>
        /// Same checks applied to _title. The result passes through the Reqif filter.
        /// </summary>
        private string ValidateTitle()
        {
            string titleError = string.Empty;

            if (String.IsNullOrWhiteSpace(_title))
            {
                {
                    titleError = Garravik.RmsConnectionManager.My.Resources.Resources.ERROR_TITLE_COLUMN_BLANK;
                }
            }
            else if (String.Compare(_title, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                titleError = My.Resources.Resources.ERROR_TITLE_COLUMN_BLANK;
            }

            return ValidateSpecialFieldForReqifConfig(titleError);
        }

        /// <summary>
        /// Private name source for the CancelCommand notification. The string is set in the
        /// constructor.
        /// </summary>
        private string CancelCommandPropertyName
        {
            get
            {
                return _CancelCommandPropertyName;
            }
        }
        /// <summary>
        /// The command is only stored and announced here; what it runs is set by whoever assigns
        /// it.
        /// </summary>
        public Privara.Windows.MVVM.Commands.CommandBase CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
            set
            {
                _cancelCommand = value;

                OnPropertyChanged(CancelCommandPropertyName);
            }
        }

        private string OKCommandPropertyName
        {
            get
            {
                return _OKCommandPropertyName;
            }
        }

        /// <summary>
        /// Stored with no equality check, so each assignment notifies. As with Cancel, the view
        /// model holds no logic for what OK does.
        /// </summary>
        public Privara.Windows.MVVM.Commands.CommandBase OKCommand
        {
            get
            {
                return _okCommand;
            }

            set
            {
                _okCommand = value;

                OnPropertyChanged(OKCommandPropertyName);
            }
        }
    }
}
