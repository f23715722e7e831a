/*
 * View model for a wizard step in which the user chooses, for six fields (Code, Title,
 * Description, Author, CreationDate, ModificationDate), which spreadsheet column provides each
 * one. Every field has a string value and a pair of select and delete commands. The commands are
 * assigned from outside and only stored here, while ColumnsView holds the column names offered for
 * selection. Validation runs through the OnValidateField override from ValidatableViewModelBase:
 * the field name is mapped to a validator, and that validator returns an error text, or an empty
 * string when the column choice is acceptable. Property names are kept in instance fields that the
 * constructor fills, and both notification and validation compare against them.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using Garravik.RmsConnectionManager.My.Resources;
using Privara.Windows.MVVM;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Quarinor.Authoring.Controls;
using Quarinor.Authoring;
using Garravik;
using System.Windows;

namespace Garravik.RmsConnectionManager
{
    public class ExcelWizardStep2WindowViewModel : ValidatableViewModelBase
    {
        #region Fields
        /// <summary>
        /// Holds the name "Code" once the constructor runs; notification and validation both read
        /// it through CodePropertyName, so changing it breaks both.
        /// </summary>
        private string _CodePropertyName;
        private string _code;

        private CommandBase _selectCodeColumnCommand;
        private const string SelectCodeColumnCommandPropertyName = "SelectCodeColumnCommand";

        private CommandBase _deleteCodeColumnCommand;
        private const string DeleteCodeColumnCommandPropertyName = "DeleteCodeColumnCommand";

        /// <summary>
        /// Same role for Title as the Code name field; it is null until the constructor assigns it.
        /// </summary>
        private string _TitlePropertyName;
        private string _title;

        private CommandBase _selectTitleColumnCommand;
        private const string SelectTitleColumnCommandPropertyName = "SelectTitleColumnCommand";

        private CommandBase _deleteTitleColumnCommand;
        private const string DeleteTitleColumnCommandPropertyName = "DeleteTitleColumnCommand";

        private string _DescriptionPropertyName;
        private string _description;

        private CommandBase _selectDescriptionColumnCommand;
        private const string SelectDescriptionColumnCommandPropertyName = "SelectDescriptionColumnCommand";

        private CommandBase _deleteDescriptionColumnCommand;
        private const string DeleteDescriptionColumnCommandPropertyName = "DeleteDescriptionColumnCommand";

        private string _AuthorPropertyName;
        private string _author;

        private CommandBase _selectAuthorColumnCommand;
        private const string SelectAuthorColumnCommandPropertyName = "SelectAuthorColumnCommand";

        private CommandBase _deleteAuthorColumnCommand;
        private const string DeleteAuthorColumnCommandPropertyName = "DeleteAuthorColumnCommand";

        private string _CreationDatePropertyName;
        private string _creationDate;

        private CommandBase _selectCreationDateColumnCommand;
        private const string SelectCreationDateColumnCommandPropertyName = "SelectCreationDateColumnCommand";

        private CommandBase _deleteCreationDateColumnCommand;
        private const string DeleteCreationDateColumnCommandPropertyName = "DeleteCreationDateColumnCommand";

        private string _ModificationDatePropertyName;
        private string _modificationDate;

        private CommandBase _selectModificationDateColumnCommand;
        private const string SelectModificationDateColumnCommandPropertyName = "SelectModificationDateColumnCommand";

        private CommandBase _deleteModificationDateColumnCommand;
        private const string DeleteModificationDateColumnCommandPropertyName = "DeleteModificationDateColumnCommand";

        /// <summary>
        /// Name used when ColumnsView is announced; it is assigned in the constructor like the
        /// field names.
        /// </summary>
        private string _ColumnsViewPropertyName;
        /// <summary>
        /// Column names offered to the user for selection; the validators do not compare against
        /// this list, only against blank text and the SELECT_COLUMN resource.
        /// </summary>
        private IEnumerable<string> _columnsView;

        private CommandBase _cancelCommand;
        private const string CancelCommandPropertyName = "CancelCommand";

        private CommandBase _okCommand;
        private const string OKCommandPropertyName = "OKCommand";

        private CommandBase _testCommand;
        private const string TestCommandPropertyName = "TestCommand";

        private CommandBase _backCommand;
        private const string BackCommandPropertyName = "BackCommand";

        #endregion

        /// <summary>
        /// Fills every property name field. These fields are null before this runs, so the
        /// constructor must complete before any setter notifies or any validation is requested.
        /// </summary>
        public ExcelWizardStep2WindowViewModel()
        {
            _CodePropertyName = "Code";
            _TitlePropertyName = "Title";
            _DescriptionPropertyName = "Description";
            _AuthorPropertyName = "Author";
            _CreationDatePropertyName = "CreationDate";
            _ModificationDatePropertyName = "ModificationDate";
            _ColumnsViewPropertyName = "ColumnsView";
        }

        #region Properties

        #region Field Code

        /// <summary>
        /// PropertyName for Code
        /// </summary>
        public string CodePropertyName
        {
            get { return _CodePropertyName; }
        }

        /// <summary>
        /// Code
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // String.Compare returns 0 for equal strings and also when both are null, so
                // assigning the current value raises no notification. Example: _code "B", value
                // "B" gives 0 and nothing happens, while _code null with value "B" gives a nonzero
                // result, so the value is stored and announced.
                if (String.Compare(_code, value) != 0)
                {
                    _code = value;
                    // Announces the name held in _CodePropertyName, which the constructor set to
                    // "Code".
                    OnPropertyChanged(CodePropertyName);
                }
            }
        }

        /// <summary>
        /// Command SelectCodeColumnCommand
        /// </summary>
        public CommandBase SelectCodeColumnCommand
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

        /// <summary>
        /// Command DeleteCodeColumnCommand
        /// </summary>
        public CommandBase DeleteCodeColumnCommand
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

        #endregion

        #region Field Title

        /// <summary>
        /// PropertyName for Title
        /// </summary>
        public string TitlePropertyName
        {
            get { return _TitlePropertyName; }
        }

        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // Same change check as Code: an equal value, or null replaced by null, is ignored.
                if (String.Compare(_title, value) != 0)
                {
                    _title = value;
                    OnPropertyChanged(TitlePropertyName);
                }
            }
        }

        /// <summary>
        /// ICommand SelectTitleColumnCommand
        /// </summary>
        public CommandBase SelectTitleColumnCommand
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

        /// <summary>
        /// ICommand DeleteTitleColumnCommand
        /// </summary>
        public CommandBase DeleteTitleColumnCommand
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

        #endregion

        #region Field Description

        /// <summary>
        /// PropertyName for Description
        /// </summary>
        public string DescriptionPropertyName
        {
            get { return _DescriptionPropertyName; }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Notification only on an actual change, using the culture-sensitive,
                // case-sensitive String.Compare, so "desc" and "Desc" count as different.
                if (String.Compare(_description, value) != 0)
                {
                    _description = value;
                    OnPropertyChanged(DescriptionPropertyName);
                }
            }
        }

        /// <summary>
        /// ICommand SelectDescriptionColumnCommand
        /// </summary>
        public CommandBase SelectDescriptionColumnCommand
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

        /// <summary>
        /// ICommand DeleteDescriptionColumnCommand
        /// </summary>
        public CommandBase DeleteDescriptionColumnCommand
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

        #endregion

        #region Field Author

        /// <summary>
        /// PropertyName for Author
        /// </summary>
        public string AuthorPropertyName
        {
            get { return _AuthorPropertyName; }
        }

        /// <summary>
        /// Author
        /// </summary>
        public string Author
        {
            get
            {
                return _author;
            }
            set
            {
                // Same change check as the other field setters; a whitespace-only value still
                // counts as a change and is stored, and ValidateAuthor later rejects it.
                if (String.Compare(_author, value) != 0)
                {
                    _author = value;
                    OnPropertyChanged(AuthorPropertyName);
                }
            }
        }

        /// <summary>
        /// ICommand SelectAuthorColumnCommand
        /// </summary>
        public CommandBase SelectAuthorColumnCommand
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

        /// <summary>
        /// ICommand DeleteAuthorColumnCommand
        /// </summary>
        public CommandBase DeleteAuthorColumnCommand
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

        #endregion

        #region Field CreationDate

        /// <summary>
        /// PropertyName for CreationDate
        /// </summary>
        public string CreationDatePropertyName
        {
            get { return _CreationDatePropertyName; }
        }

        /// <summary>
        /// CreationDate
        /// </summary>
        public string CreationDate
        {
            get
            {
                return _creationDate;
            }
            set
            {
                // The date columns hold column names as strings, not parsed dates; this check
                // compares only the text.
                if (String.Compare(_creationDate, value) != 0)
                {
                    _creationDate = value;
                    OnPropertyChanged(CreationDatePropertyName);
                }
            }
        }

        /// <summary>
        /// ICommand SelectCreationDateColumnCommand
        /// </summary>
        public CommandBase SelectCreationDateColumnCommand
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

        /// <summary>
        /// ICommand DeleteCreationDateColumnCommand
        /// </summary>
        public CommandBase DeleteCreationDateColumnCommand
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

        #endregion

        #region Field ModificationDate

        /// <summary>
        /// PropertyName for ModificationDate
        /// </summary>
        public string ModificationDatePropertyName
        {
            get { return _ModificationDatePropertyName; }
        }

        /// <summary>
        /// ModificationDate
        /// </summary>
        public string ModificationDate
        {
            get
            {
                return _modificationDate;
            }
            set
            {
                // Stores and announces only on change, like the other five field setters.
                if (String.Compare(_modificationDate, value) != 0)
                {
                    _modificationDate = value;
                    OnPropertyChanged(ModificationDatePropertyName);
                }
            }
        }

        /// <summary>
        /// ICommand SelectModificationDateColumnCommand
        /// </summary>
        public CommandBase SelectModificationDateColumnCommand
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
        /// <summary>
        /// ICommand DeleteModificationDateColumnCommand
        /// </summary>
        public CommandBase DeleteModificationDateColumnCommand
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

        #endregion

        #region Field ColumnsView

        /// <summary>
        /// PropertyName for ColumnsView
        /// </summary>
        public string ColumnsViewPropertyName
        {
            get { return _ColumnsViewPropertyName; }
        }

        /// <summary>
        /// ColumnsView
        /// </summary>
        public IEnumerable<string> ColumnsView
        {
            get
            {
                return _columnsView;
            }
            set
            {
                // Unlike the six field setters, this one has no equality check, so it announces on
                // every assignment, even of the same sequence.
                _columnsView = value;
                OnPropertyChanged(ColumnsViewPropertyName);
            }
        }

        #endregion
        /// <summary>
        /// ICommand CancelCommand
        /// </summary>
        public CommandBase CancelCommand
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

        /// <summary>
        /// ICommand OKCommand
        /// </summary>
        public CommandBase OKCommand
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

        /// <summary>
        /// ICommand TestCommand
        /// </summary>
        public CommandBase TestCommand
        {
            get
            {
                return _testCommand;
            }
            set
            {
                _testCommand = value;
                OnPropertyChanged(TestCommandPropertyName);
            }
        }

        /// <summary>
        /// ICommand BackCommand
        /// </summary>
        public CommandBase BackCommand
        {
            get
            {
                return _backCommand;
            }
            set
            {
                _backCommand = value;
                OnPropertyChanged(BackCommandPropertyName);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hook that the base class uses to ask for the error text of one field.
        /// Operators.CompareString with false does a binary, case-sensitive comparison, so "code"
        /// does not match "Code". A name that matches none of the six leaves error at string.Empty,
        /// so ColumnsView, the commands and any unknown name never produce an error.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            string error = string.Empty;
            // The chain stops at the first matching name, so each call runs at most one validator.
            if (Operators.CompareString(fieldName, CodePropertyName, false) == 0)
            {
                error = ValidateCode();
            }
            else if (Operators.CompareString(fieldName, TitlePropertyName, false) == 0)
            {
                error = ValidateTitle();
            }
            else if (Operators.CompareString(fieldName, DescriptionPropertyName, false) == 0)
            {
                error = ValidateDescription();
            }
            else if (Operators.CompareString(fieldName, AuthorPropertyName, false) == 0)
            {
                error = ValidateAuthor();
            }
            else if (Operators.CompareString(fieldName, CreationDatePropertyName, false) == 0)
            {
                error = ValidateCreationDate();
            }
            else if (Operators.CompareString(fieldName, ModificationDatePropertyName, false) == 0)
            {
                error = ValidateModificationDate();
            }
            // An empty string means the field is valid; any other text is the message to show.
            return error;
        }

        /// <summary>
        /// Two cases count as no column chosen and return the same message: null, empty or
        /// whitespace-only text, and the exact SELECT_COLUMN resource text. Example: "  " fails the
        /// first check, the SELECT_COLUMN text fails the second, and any other name returns "".
        /// </summary>
        private string ValidateAuthor()
        {
            string error = string.Empty;
            if (string.IsNullOrWhiteSpace(_author))
            {
                error = Resources.ERROR_AUTHOR_COLUMN_BLANK;
            }
            else if (string.Compare(_author, Resources.SELECT_COLUMN) == 0)
            {
                // The placeholder entry is treated as blank, so leaving the selector on its prompt
                // text is rejected just as an empty value is.
                error = Resources.ERROR_AUTHOR_COLUMN_BLANK;
            }
            return error;
        }

        /// <summary>
        /// Same two-step rule as the other validators, reading the backing field so it sees the
        /// value last stored by the setter.
        /// </summary>
        private string ValidateCode()
        {
            string error = string.Empty;
            if (string.IsNullOrWhiteSpace(_code))
            {
                error = Resources.ERROR_CODE_COLUMN_BLANK;
            }
            else if (string.Compare(_code, Resources.SELECT_COLUMN) == 0)
            {
                // The comparison with SELECT_COLUMN is culture-sensitive and case-sensitive, so
                // only that exact text matches the placeholder.
                error = Resources.ERROR_CODE_COLUMN_BLANK;
            }
            return error;
        }

        /// <summary>
        /// Checks only that a column was chosen; it does not check that the column's contents are
        /// dates.
        /// </summary>
        private string ValidateCreationDate()
        {
            string error = string.Empty;
            if (string.IsNullOrWhiteSpace(_creationDate))
            {
                error = Resources.ERROR_CREATION_DATE_COLUMN_BLANK;
            }
            else if (string.Compare(_creationDate, Resources.SELECT_COLUMN) == 0)
            {
                error = Resources.ERROR_CREATION_DATE_COLUMN_BLANK;
            }
            return error;
        }

        /// <summary>
        /// Null, empty or whitespace-only text, or the placeholder, yields the description error;
        /// anything else yields "".
        /// </summary>
        private string ValidateDescription()
        {
            string error = string.Empty;
            if (string.IsNullOrWhiteSpace(_description))
            {
                error = Resources.ERROR_DESCRIPTION_COLUMN_BLANK;
            }
            else if (string.Compare(_description, Resources.SELECT_COLUMN) == 0)
            {
                error = Resources.ERROR_DESCRIPTION_COLUMN_BLANK;
            }
            return error;
        }

        /// <summary>
        /// Same rule as ValidateCreationDate, with the modification date error text.
        /// </summary>
        private string ValidateModificationDate()
        {
            string error = string.Empty;
            if (string.IsNullOrWhiteSpace(_modificationDate))
            {
                error = Resources.ERROR_MODIFICATION_DATE_COLUMN_BLANK;
            }
            else if (string.Compare(_modificationDate, Resources.SELECT_COLUMN) == 0)
            {
                error = Resources.ERROR_MODIFICATION_DATE_COLUMN_BLANK;
            }
            return error;
        }

        /// <summary>
        /// Returns the title error for a missing choice or for the placeholder text; the name of
        /// any other column passes.
        /// </summary>
        private string ValidateTitle()
        {
            string error = string.Empty;
            if (string.IsNullOrWhiteSpace(_title))
            {
                error = Resources.ERROR_TITLE_COLUMN_BLANK;
            }
            else if (string.Compare(_title, Resources.SELECT_COLUMN) == 0)
            {
                error = Resources.ERROR_TITLE_COLUMN_BLANK;
            }
            return error;
        }

        #endregion
    }
}
