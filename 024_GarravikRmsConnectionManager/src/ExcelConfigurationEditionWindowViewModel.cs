/*
 * Holds the state behind a window that maps Excel columns to requirement fields, grouped into
 * step1 (file path and workbook name), step2 (one column name per requirement field) and step4
 * (quality columns and create/use-existing options). Each bound property stores a backing field
 * and raises OnPropertyChanged with a name string that must match the public property name. The
 * mapping properties come in threes: a column name, a select command and a delete command, all
 * assigned from outside. Validation runs through the OnValidateField override, which tries the
 * step2 rules first and the step4 rules only if step2 returned no message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Adds no constructor logic; every command starts null and every column name starts null until
    /// outside code sets them through the public setters. The field name strings in this class do
    /// two jobs, naming change notifications and keying validation, so each one has to stay equal
    /// to the public property it describes.
    /// </summary>
    public class ExcelConfigurationEditionWindowViewModel : ValidatableViewModelBase
    {
        // xaml bound properties

        #region step1

        private string _RepositoryPath;
        /// <summary>
        /// Used only for change notification; no validation branch matches this name, so
        /// OnValidateField returns an empty message for it.
        /// </summary>
        private const string RepositoryPathPropertyName = "RepositoryPath";

        /// <summary>
        /// Workbook to read within the file at RepositoryPath. Like the path, it is stored as
        /// given, with no trimming or check.
        /// </summary>
        private string _WorkbookName;
        private const string WorkbookNamePropertyName = "WorkbookName";

        #endregion

        #region step2

        /// <summary>
        /// Unlike the step1 names this is an instance field, not a const, and it is exposed through
        /// the public ColumnsViewPropertyName getter. It is read-only in practice because nothing
        /// in this class assigns it after initialisation.
        /// </summary>
        private string _ColumnsViewPropertyName = "ColumnsView";
        /// <summary>
        /// Column names offered to the view; the select commands presumably pick from it, but this
        /// class only stores the sequence and raises a notification when it is replaced.
        /// </summary>
        private IEnumerable<string> _columnsView;

        /// <summary>
        /// Besides naming the notification, this string is what OnValidateStep2Field compares
        /// fieldName against, so renaming it without renaming the Code property would silence both
        /// binding updates and the Code check.
        /// </summary>
        private string _CodePropertyName = "Code";
        private string _code;
        /// <summary>
        /// Select and delete commands for a column are independent properties; nothing here links
        /// either one to Code, so whatever outside code assigns decides what they change.
        /// </summary>
        private CommandBase _selectCodeColumnCommand = null;
        private const string SelectCodeColumnCommandPropertyName = "SelectCodeColumnCommand";
        private CommandBase _deleteCodeColumnCommand = null;
        private const string DeleteCodeColumnCommandPropertyName = "DeleteCodeColumnCommand";

        /// <summary>
        /// Title, Description, Author, CreationDate and ModificationDate repeat the Code layout: a
        /// name field exposed by a public getter, a backing value, and a select/delete command
        /// pair.
        /// </summary>
        private string _TitlePropertyName = "Title";
        private string _title;
        private CommandBase _selectTitleColumnCommand = null;
        private const string SelectTitleColumnCommandPropertyName = "SelectTitleColumnCommand";
        private CommandBase _deleteTitleColumnCommand = null;
        private const string DeleteTitleColumnCommandPropertyName = "DeleteTitleColumnCommand";

        private string _DescriptionPropertyName = "Description";
        private string _description;
        private CommandBase _selectDescriptionColumnCommand = null;
        private const string SelectDescriptionColumnCommandPropertyName = "SelectDescriptionColumnCommand";
        private CommandBase _deleteDescriptionColumnCommand = null;
        private const string DeleteDescriptionColumnCommandPropertyName = "DeleteDescriptionColumnCommand";

        private string _AuthorPropertyName = "Author";
        private string _author;
        private CommandBase _selectAuthorColumnCommand = null;
        private const string SelectAuthorColumnCommandPropertyName = "SelectAuthorColumnCommand";
        private CommandBase _deleteAuthorColumnCommand = null;
        private const string DeleteAuthorColumnCommandPropertyName = "DeleteAuthorColumnCommand";

        private string _CreationDatePropertyName = "CreationDate";
        private string _creationDate;
        private CommandBase _selectCreationDateColumnCommand = null;
        private const string SelectCreationDateColumnCommandPropertyName = "SelectCreationDateColumnCommand";
        private CommandBase _deleteCreationDateColumnCommand = null;
        private const string DeleteCreationDateColumnCommandPropertyName = "DeleteCreationDateColumnCommand";

        private string _ModificationDatePropertyName = "ModificationDate";
        private string _modificationDate;
        private CommandBase _selectModificationDateColumnCommand = null;
        private const string SelectModificationDateColumnCommandPropertyName = "SelectModificationDateColumnCommand";
        private CommandBase _deleteModificationDateColumnCommand = null;
        private const string DeleteModificationDateColumnCommandPropertyName = "DeleteModificationDateColumnCommand";

        /// <summary>
        /// From here on the step2 groups use const property names instead of instance fields, their
        /// setters raise unconditionally, and no validation branch exists for them, so an empty
        /// value is accepted.
        /// </summary>
        private string _customIdentifier;
        private const string CustomIdentifierPropertyName = "CustomIdentifier";
        private CommandBase _selectCustomIdentifierColumnCommand = null;
        private const string SelectCustomIdentifierColumnCommandPropertyName = "SelectCustomIdentifierColumnCommand";
        private CommandBase _deleteCustomIdentifierColumnCommand = null;
        private const string DeleteCustomIdentifierColumnCommandPropertyName = "DeleteCustomIdentifierColumnCommand";

        private string _Condition;
        private const string ConditionPropertyName = "Condition";
        private CommandBase _selectConditionColumnCommand = null;
        private const string SelectConditionColumnCommandPropertyName = "SelectConditionColumnCommand";
        private CommandBase _deleteConditionColumnCommand = null;
        private const string DeleteConditionColumnCommandPropertyName = "DeleteConditionColumnCommand";

        private string _Version;
        private const string VersionPropertyName = "Version";
        private CommandBase _selectVersionColumnCommand = null;
        private const string SelectVersionColumnCommandPropertyName = "SelectVersionColumnCommand";
        private CommandBase _deleteVersionColumnCommand = null;
        private const string DeleteVersionColumnCommandPropertyName = "DeleteVersionColumnCommand";

        private string _ChangeNumberFromBaseline;
        private const string ChangeNumberFromBaselinePropertyName = "ChangeNumberFromBaseline";
        private CommandBase _selectChangeNumberFromBaselineColumnCommand = null;
        private const string SelectChangeNumberFromBaselineColumnCommandPropertyName = "SelectChangeNumberFromBaselineColumnCommand";
        private CommandBase _deleteChangeNumberFromBaselineColumnCommand = null;
        private const string DeleteChangeNumberFromBaselineColumnCommandPropertyName = "DeleteChangeNumberFromBaselineColumnCommand";

        private string _InTracesCounter;
        private const string InTracesCounterPropertyName = "InTracesCounter";
        private CommandBase _selectInTracesCounterColumnCommand = null;
        private const string SelectInTracesCounterColumnCommandPropertyName = "SelectInTracesCounterColumnCommand";
        private CommandBase _deleteInTracesCounterColumnCommand = null;
        private const string DeleteInTracesCounterColumnCommandPropertyName = "DeleteInTracesCounterColumnCommand";

        private string _OutTracesCounter;
        private const string OutTracesCounterPropertyName = "OutTracesCounter";
        private CommandBase _selectOutTracesCounterColumnCommand = null;
        private const string SelectOutTracesCounterColumnCommandPropertyName = "SelectOutTracesCounterColumnCommand";
        private CommandBase _deleteOutTracesCounterColumnCommand = null;
        private const string DeleteOutTracesCounterColumnCommandPropertyName = "DeleteOutTracesCounterColumnCommand";

        private string _hierarchyLevel;
        private const string HierarchyLevelPropertyName = "HierarchyLevel";
        private CommandBase _selectHierarchyLevelColumnCommand = null;
        private const string SelectHierarchyLevelColumnCommandPropertyName = "SelectHierarchyLevelColumnCommand";
        private CommandBase _deleteHierarchyLevelColumnCommand = null;
        private const string DeleteHierarchyLevelColumnCommandPropertyName = "DeleteHierarchyLevelColumnCommand";

        private string _url;
        private const string UrlPropertyName = "Url";
        private CommandBase _selectUrlColumnCommand = null;
        private const string SelectUrlColumnCommandPropertyName = "SelectUrlColumnCommand";
        private CommandBase _deleteUrlColumnCommand = null;
        private const string DeleteUrlColumnCommandPropertyName = "DeleteUrlColumnCommand";

        #endregion

        #region step4 

        /// <summary>
        /// These strings equal the names of the public bool properties so that one setter can
        /// notify both sides of each create/use-existing pair.
        /// </summary>
        private string _CreateQualityLevelPropertyName = "CreateQualityLevelValue";
        /// <summary>
        /// Names the derived UseExisting property, which has no backing field of its own; it is
        /// notified from the CreateQualityLevelValue setter.
        /// </summary>
        private string _UseExistingQualityLevelValuePropertyName = "UseExistingQualityLevelValue";

        /// <summary>
        /// Backing field for crate option of quality level. Would not validate the entry if true.
        /// </summary>
        protected bool _createQualityLevelValue = false;

        private string _CreateQualitySummaryPropertyName = "CreateQualitySummaryValue";
        private string _UseExistingQualitySummaryPropertyName = "UseExistingQualitySummaryValue";

        /// <summary>
        /// Backing field for crate option of Quality Summary. Would not validate the entry if true.
        /// </summary>
        protected bool _createQualitySummaryValue = false;

        private string _CreateNumericQualityPropertyName = "CreateNumericQualityValue";
        private string _UseExistingNumericQualityValuePropertyName = "UseExistingNumericQualityValue";
        /// <summary>
        /// Backing field for crate option of Numeric Quality. Would not validate the entry if true.
        /// </summary>
        protected bool _createNumericQualityValue = false;

        private string _CreateQualityDatePropertyName = "CreateQualityDateValue";
        private string _UseExistingQualityDateValuePropertyName = "UseExistingQualityDateValue";
        /// <summary>
        /// Backing field for crate option of quality date. Would not validate the entry if true.
        /// </summary>
        protected bool _createQualityDateValue = false;

        // Enable/disable saving of quality
        private string _EnableQualitySavingPropertyName = "EnableQualitySavingValue";
        /// <summary>
        /// Defaults to true, and the step4 create flags default to false, so in a new instance all
        /// four quality column names are required until the user changes an option.
        /// </summary>
        protected bool _enableQualitySavingValue = true;


        private string _QualityLevelColumnNamePropertyName = "QualityLevelColumnName";
        /// <summary>
        /// Protected, so a derived class can assign it directly; a direct write skips the change
        /// check and the notification that the public setter performs.
        /// </summary>
        protected string _qualityLevelColumnName;
        /// <summary>
        /// The quality column select/delete commands follow the same pattern as step2 and are also
        /// null until assigned.
        /// </summary>
        private CommandBase _selectQualityLevelColumnCommand = null;
        private const string SelectQualityLevelColumnCommandPropertyName = "SelectQualityLevelColumnCommand";
        private CommandBase _deleteQualityLevelColumnCommand = null;
        private const string DeleteQualityLevelColumnCommandPropertyName = "DeleteQualityLevelColumnCommand";

        private string _QualitySummaryColumnNamePropertyName = "QualitySummaryColumnName";
        protected string _qualitySummaryColumnName;
        private CommandBase _selectQualitySummaryColumnCommand = null;
        private const string SelectQualitySummaryColumnCommandPropertyName = "SelectQualitySummaryColumnCommand";
        private CommandBase _deleteQualitySummaryColumnCommand = null;
        private const string DeleteQualitySummaryColumnCommandPropertyName = "DeleteQualitySummaryColumnCommand";

        private string _NumericQualityColumnNamePropertyName = "NumericQualityColumnName";
        protected string _numericQualityColumnName;
        private CommandBase _selectNumericQualityColumnCommand = null;
        private const string SelectNumericQualityColumnCommandPropertyName = "SelectNumericQualityColumnCommand";
        private CommandBase _deleteNumericQualityColumnCommand = null;
        private const string DeleteNumericQualityColumnCommandPropertyName = "DeleteNumericQualityColumnCommand";

        private string _QualityDateColumnNamePropertyName = "QualityDateColumnName";
        protected string _qualityDateColumnName;
        private CommandBase _selectQualityDateColumnCommand = null;
        private const string SelectQualityDateColumnCommandPropertyName = "SelectQualityDateColumnCommand";
        private CommandBase _deleteQualityDateColumnCommand = null;
        private const string DeleteQualityDateColumnCommandPropertyName = "DeleteQualityDateColumnCommand";
        #endregion


        /// <summary>
        /// Cancel, OK and Test are plain settable commands; the constructor does not create them,
        /// so their behaviour is entirely whatever instance the caller installs.
        /// </summary>
        private CommandBase _cancelCommand;
        private const string CancelCommandPropertyName = "CancelCommand";
        private CommandBase _okCommand;
        private const string OKCommandPropertyName = "OKCommand";
        private CommandBase _testCommand = null;
        private const string TestCommandPropertyName = "TestCommand";

        /// <summary>
        /// Performs no setup, leaving every command null, every string null, the create flags false
        /// and quality saving enabled.
        /// </summary>
        public ExcelConfigurationEditionWindowViewModel()
        {


        }



        #region xaml bound properties

        #region step1

        /// <summary>
        /// Select path of Excel File
        /// </summary>
        public string RepositoryPath
        {
            get
            {
                return _RepositoryPath;
            }
            set
            {
                // Stored without an equality check, so assigning the same path again still raises
                // a notification.
                _RepositoryPath = value;
                OnPropertyChanged(RepositoryPathPropertyName);

            }
        }



        /// <summary>
        /// Workbook name to use
        /// </summary>
        public string WorkbookName
        {
            get
            {
                return _WorkbookName;
            }
            set
            {
                // No change check here either: each assignment notifies, even when the name is
                // unchanged.
                _WorkbookName = value;
                OnPropertyChanged(WorkbookNamePropertyName);

            }
        }
        #endregion step1

        #region Step 2



        /// <summary>
        /// Public read access to the notification name, letting outside code compare against it
        /// instead of hard-coding the string.
        /// </summary>
        public string ColumnsViewPropertyName
        {
            get
            {
                return _ColumnsViewPropertyName;
            }


        }
        public IEnumerable<string> ColumnsView
        {
            get
            {
                return _columnsView;
            }
            set
            {
                // Replacing the sequence notifies the view; mutating the object behind it does
                // not, because only the reference is held.
                _columnsView = value;
                OnPropertyChanged(ColumnsViewPropertyName);

            }
        }

        #region Code


        public string CodePropertyName
        {
            get
            {
                return _CodePropertyName;
            }
        }

        /// <summary>
        /// Column mapped to the requirement code; validated by ValidateCode as a required field.
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // string.Compare treats two nulls as equal and a null as less than any string, so
                // a null-to-null assignment raises nothing while null-to-text does. The default
                // overload is culture-sensitive and case-sensitive, so changing only the case of
                // the name still counts as a change.
                if (string.Compare(_code, value) != 0)
                {
                    _code = value;
                    // The notification name comes from the CodePropertyName getter, which reads
                    // the same field the validator compares against.
                    OnPropertyChanged(CodePropertyName);
                }
            }
        }
        public CommandBase SelectCodeColumnCommand
        {
            get
            {
                return _selectCodeColumnCommand;
            }
            set
            {
                // Setting a command notifies so that a binding attached before the command existed
                // picks it up.
                _selectCodeColumnCommand = value;
                OnPropertyChanged(SelectCodeColumnCommandPropertyName);
            }
        }
        /// <summary>
        /// Delete command for the Code mapping; nothing in this class resets Code itself.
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
        #endregion Code

        #region Title


        /// <summary>
        /// Property Name for Title
        /// </summary>
        public string TitlePropertyName
        {
            // Returns the instance field that OnValidateStep2Field uses to route Title checks.
            get
            {
                return _TitlePropertyName;
            }
        }

        /// <summary>
        /// Title column
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // Same null-aware change check as Code: assigning the value already held,
                // including null over null, raises no notification.
                if (string.Compare(_title, value) != 0)
                {
                    _title = value;
                    OnPropertyChanged(TitlePropertyName);
                }
            }
        }


        /// <summary>
        /// Select Title column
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
                // Notifies under the const name, which differs from the property-name field used
                // for Title itself.
                OnPropertyChanged(SelectTitleColumnCommandPropertyName);
            }
        }
        /// <summary>
        /// Delete Title column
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
        #endregion Title

        #region Description


        /// <summary>
        /// Property name description
        /// </summary>
        public string DescriptionPropertyName
        {
            get
            {
                return _DescriptionPropertyName;
            }
        }

        /// <summary>
        /// Description column
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Only a real change to the Description column name triggers a notification and so
                // a fresh validation lookup by the view.
                if (string.Compare(_description, value) != 0)
                {
                    _description = value;
                    OnPropertyChanged(DescriptionPropertyName);
                }
            }
        }

        /// <summary>
        /// Select Description column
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
        /// Delete Description column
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

        #region Author


        /// <summary>
        /// Property name author
        /// </summary>
        public string AuthorPropertyName
        {
            get
            {
                return _AuthorPropertyName;
            }
        }

        /// <summary>
        /// Author column
        /// </summary>
        public string Author
        {
            get
            {
                return _author;
            }
            set
            {
                // Setter mirrors Code; ValidateAuthor reads the backing field directly, so the
                // value checked is always the one last stored here.
                if (string.Compare(_author, value) != 0)
                {
                    _author = value;
                    OnPropertyChanged(AuthorPropertyName);
                }
            }
        }

        /// <summary>
        /// Select Author column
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
        /// Delete Author column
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

        #endregion Author

        #region Creation date


        /// <summary>
        /// Property name Creation Date
        /// </summary>
        public string CreationDatePropertyName
        {
            get
            {
                return _CreationDatePropertyName;
            }
        }

        /// <summary>
        /// Creation Date column
        /// </summary>
        public string CreationDate
        {
            get
            {
                return _creationDate;
            }
            set
            {
                // Change check as in Code; this column is required by ValidateCreationDate.
                if (string.Compare(_creationDate, value) != 0)
                {
                    _creationDate = value;
                    OnPropertyChanged(CreationDatePropertyName);
                }
            }
        }

        /// <summary>
        /// Select Creation Date column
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
        /// Delete Creation Date column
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

        #endregion Creation Date

        #region Modification Date


        /// <summary>
        /// Property name Modification Date
        /// </summary>
        public string ModificationDatePropertyName
        {
            get
            {
                return _ModificationDatePropertyName;
            }
        }

        /// <summary>
        /// Modification Date column
        /// </summary>
        public string ModificationDate
        {
            get
            {
                return _modificationDate;
            }
            set
            {
                // Change check as in Code; this column is required by ValidateModificationDate.
                if (string.Compare(_modificationDate, value) != 0)
                {
                    _modificationDate = value;
                    OnPropertyChanged(ModificationDatePropertyName);
                }
            }
        }

        /// <summary>
        /// Select Modification Date column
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
        /// Delete Modification Date column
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

        #endregion Modification Date

        /// <summary>
        /// Routes a field name to one of the six required-column checks by comparing it against the
        /// public property-name getters; any other name, including every step4 name, yields
        /// string.Empty.
        /// </summary>
        protected string OnValidateStep2Field(string fieldName)
        {
            string message = string.Empty;

            // Plain string equality, so the match is ordinal and case-sensitive: "code" would not
            // reach ValidateCode.
            if (fieldName == CodePropertyName)
            {
                message = ValidateCode();
            }
            else if (fieldName == TitlePropertyName)
            {
                message = ValidateTitle();
            }
            else if (fieldName == DescriptionPropertyName)
            {
                message = ValidateDescription();
            }
            else if (fieldName == AuthorPropertyName)
            {
                message = ValidateAuthor();
            }
            else if (fieldName == CreationDatePropertyName)
            {
                message = ValidateCreationDate();
            }
            else if (fieldName == ModificationDatePropertyName)
            {
                message = ValidateModificationDate();
            }

            // Starts as string.Empty and stays so when no branch matches, which OnValidateField
            // reads as no error from this step.
            return message;
        }

        /// <summary>
        /// Returns the same blank-column message for two cases: a null, empty or whitespace-only
        /// value, and a value equal to the SELECT_COLUMN resource string.
        /// </summary>
        private string ValidateAuthor()
        {
            string message = string.Empty;

            // The whitespace test runs first, so the comparison below only ever sees a non-blank
            // name.
            if (string.IsNullOrWhiteSpace(_author))
            {
                message = My.Resources.Resources.ERROR_AUTHOR_COLUMN_BLANK;
            }
            else if (string.Compare(_author, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                // A value that equals the SELECT_COLUMN resource counts as unselected, so leaving
                // that entry in place fails validation exactly like an empty field.
                message = My.Resources.Resources.ERROR_AUTHOR_COLUMN_BLANK;
            }

            return message;
        }

        /// <summary>
        /// For example, a Code of "   " fails the first test, while a Code equal to the
        /// SELECT_COLUMN resource passes that test but fails the second; both produce
        /// ERROR_CODE_COLUMN_BLANK.
        /// </summary>
        private string ValidateCode()
        {
            string message = string.Empty;

            // Reads the backing field rather than the property; the two always hold the same value
            // because the getter returns the field unchanged.
            if (string.IsNullOrWhiteSpace(_code))
            {
                message = My.Resources.Resources.ERROR_CODE_COLUMN_BLANK;
            }
            else if (string.Compare(_code, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                // The SELECT_COLUMN comparison uses the culture-sensitive, case-sensitive
                // overload, so a value that differs from it only in case passes.
                message = My.Resources.Resources.ERROR_CODE_COLUMN_BLANK;
            }

            return message;
        }

        /// <summary>
        /// Same two-case rule as ValidateCode, reporting ERROR_CREATION_DATE_COLUMN_BLANK.
        /// </summary>
        private string ValidateCreationDate()
        {
            string message = string.Empty;

            if (string.IsNullOrWhiteSpace(_creationDate))
            {
                message = My.Resources.Resources.ERROR_CREATION_DATE_COLUMN_BLANK;
            }
            else if (string.Compare(_creationDate, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                message = My.Resources.Resources.ERROR_CREATION_DATE_COLUMN_BLANK;
            }

            return message;
        }

        /// <summary>
        /// Same two-case rule, reporting ERROR_DESCRIPTION_COLUMN_BLANK.
        /// </summary>
        private string ValidateDescription()
        {
            string message = string.Empty;

            if (string.IsNullOrWhiteSpace(_description))
            {
                message = My.Resources.Resources.ERROR_DESCRIPTION_COLUMN_BLANK;
            }
            else if (string.Compare(_description, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                message = My.Resources.Resources.ERROR_DESCRIPTION_COLUMN_BLANK;
            }

            return message;

        }

        /// <summary>
        /// Same two-case rule, reporting ERROR_MODIFICATION_DATE_COLUMN_BLANK.
        /// </summary>
        private string ValidateModificationDate()
        {
            string message = string.Empty;

            if (string.IsNullOrWhiteSpace(_modificationDate))
            {
                message = My.Resources.Resources.ERROR_MODIFICATION_DATE_COLUMN_BLANK;
            }
            else if (string.Compare(_modificationDate, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                message = My.Resources.Resources.ERROR_MODIFICATION_DATE_COLUMN_BLANK;
            }

            return message;
        }

        /// <summary>
        /// Same two-case rule, reporting ERROR_TITLE_COLUMN_BLANK.
        /// </summary>
        private string ValidateTitle()
        {
            string message = string.Empty;

            if (string.IsNullOrWhiteSpace(_title))
            {
                message = My.Resources.Resources.ERROR_TITLE_COLUMN_BLANK;
            }
            else if (string.Compare(_title, My.Resources.Resources.SELECT_COLUMN) == 0)
            {
                message = My.Resources.Resources.ERROR_TITLE_COLUMN_BLANK;
            }

            return message;
        }




        /// <summary>
        /// Optional mapping: there is no validation branch for CustomIdentifier, so null, blank or
        /// the SELECT_COLUMN entry are all accepted.
        /// </summary>
        public string CustomIdentifier
        {
            get
            {
                return _customIdentifier;
            }
            set
            {
                // Always notifies, unlike the required step2 columns, which notify only on change.
                _customIdentifier = value;
                OnPropertyChanged(CustomIdentifierPropertyName);
            }
        }
        public CommandBase SelectCustomIdentifierColumnCommand
        {
            get
            {
                return _selectCustomIdentifierColumnCommand;
            }
            set
            {
                _selectCustomIdentifierColumnCommand = value;
                OnPropertyChanged(SelectCustomIdentifierColumnCommandPropertyName);
            }
        }
        public CommandBase DeleteCustomIdentifierColumnCommand
        {
            get
            {
                return _deleteCustomIdentifierColumnCommand;
            }
            set
            {
                _deleteCustomIdentifierColumnCommand = value;
                OnPropertyChanged(DeleteCustomIdentifierColumnCommandPropertyName);
            }
        }
        /// <summary>
        /// Optional mapping with the same unconditional notify and no validation.
        /// </summary>
        public string Condition
        {
            get
            {
                return _Condition;
            }
            set
            {
                _Condition = value;
                OnPropertyChanged(ConditionPropertyName);
            }
        }
        public CommandBase SelectConditionColumnCommand
        {
            get
            {
                return _selectConditionColumnCommand;
            }
            set
            {
                _selectConditionColumnCommand = value;
                OnPropertyChanged(SelectConditionColumnCommandPropertyName);
            }
        }
        public CommandBase DeleteConditionColumnCommand
        {
            get
            {
                return _deleteConditionColumnCommand;
            }
            set
            {
                _deleteConditionColumnCommand = value;
                OnPropertyChanged(DeleteConditionColumnCommandPropertyName);
            }
        }
        /// <summary>
        /// Optional mapping; stored and notified as given.
        /// </summary>
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
                OnPropertyChanged(VersionPropertyName);
            }
        }
        public CommandBase SelectVersionColumnCommand
        {
            get
            {
                return _selectVersionColumnCommand;
            }
            set
            {
                _selectVersionColumnCommand = value;
                OnPropertyChanged(SelectVersionColumnCommandPropertyName);
            }
        }
        public CommandBase DeleteVersionColumnCommand
        {
            get
            {
                return _deleteVersionColumnCommand;
            }
            set
            {
                _deleteVersionColumnCommand = value;
                OnPropertyChanged(DeleteVersionColumnCommandPropertyName);
            }
        }
        /// <summary>
        /// Optional mapping; the value is a column name, not a count, and is kept as a string.
        /// </summary>
        public string ChangeNumberFromBaseline
        {
            get
            {
                return _ChangeNumberFromBaseline;
            }
            set
            {
                _ChangeNumberFromBaseline = value;
                OnPropertyChanged(ChangeNumberFromBaselinePropertyName);
            }
        }
        public CommandBase SelectChangeNumberFromBaselineColumnCommand
        {
            get
            {
                return _selectChangeNumberFromBaselineColumnCommand;
            }
            set
            {
                _selectChangeNumberFromBaselineColumnCommand = value;
                OnPropertyChanged(SelectChangeNumberFromBaselineColumnCommandPropertyName);
            }
        }
        public CommandBase DeleteChangeNumberFromBaselineColumnCommand
        {
            get
            {
                return _deleteChangeNumberFromBaselineColumnCommand;
            }
            set
            {
                _deleteChangeNumberFromBaselineColumnCommand = value;
                OnPropertyChanged(DeleteChangeNumberFromBaselineColumnCommandPropertyName);
            }
        }

        /// <summary>
        /// Optional mapping; holds the column name only and does no parsing of counter values.
        /// </summary>
        public string InTracesCounter
        {
            get
            {
                return _InTracesCounter;
            }
            set
            {
                _InTracesCounter = value;
                OnPropertyChanged(InTracesCounterPropertyName);
            }
        }
        public CommandBase SelectInTracesCounterColumnCommand
        {
            get
            {
                return _selectInTracesCounterColumnCommand;
            }
            set
            {
                _selectInTracesCounterColumnCommand = value;
                OnPropertyChanged(SelectInTracesCounterColumnCommandPropertyName);
            }
        }
        public CommandBase DeleteInTracesCounterColumnCommand
        {
            get
            {
                return _deleteInTracesCounterColumnCommand;
            }
            set
            {
                _deleteInTracesCounterColumnCommand = value;
                OnPropertyChanged(DeleteInTracesCounterColumnCommandPropertyName);
            }
        }

        /// <summary>
        /// Optional mapping with the same pattern as InTracesCounter.
        /// </summary>
        public string OutTracesCounter
        {
            get
            {
                return _OutTracesCounter;
            }
            set
            {
                _OutTracesCounter = value;
                OnPropertyChanged(OutTracesCounterPropertyName);
            }
        }
        public CommandBase SelectOutTracesCounterColumnCommand
        {
            get
            {
                return _selectOutTracesCounterColumnCommand;
            }
            set
            {
                _selectOutTracesCounterColumnCommand = value;
                OnPropertyChanged(SelectOutTracesCounterColumnCommandPropertyName);
            }
        }
        public CommandBase DeleteOutTracesCounterColumnCommand
        {
            get
            {
                return _deleteOutTracesCounterColumnCommand;
            }
            set
            {
                _deleteOutTracesCounterColumnCommand = value;
                OnPropertyChanged(DeleteOutTracesCounterColumnCommandPropertyName);
            }
        }

        /// <summary>
        /// Optional mapping; no check ties it to any other step2 column.
        /// </summary>
        public string HierarchyLevel
        {
            get
            {
                return _hierarchyLevel;
            }
            set
            {
                _hierarchyLevel = value;
                OnPropertyChanged(HierarchyLevelPropertyName);
            }
        }
        public CommandBase SelectHierarchyLevelColumnCommand
        {
            get
            {
                return _selectHierarchyLevelColumnCommand;
            }
            set
            {
                _selectHierarchyLevelColumnCommand = value;
                OnPropertyChanged(SelectHierarchyLevelColumnCommandPropertyName);
            }
        }
        public CommandBase DeleteHierarchyLevelColumnCommand
        {
            get
            {
                return _deleteHierarchyLevelColumnCommand;
            }
            set
            {
                _deleteHierarchyLevelColumnCommand = value;
                OnPropertyChanged(DeleteHierarchyLevelColumnCommandPropertyName);
            }
        }
        /// <summary>
        /// Optional mapping; the value is a column name, not a URL, and is not checked for form.
        /// </summary>
        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
                OnPropertyChanged(UrlPropertyName);
            }
        }
        public CommandBase SelectUrlColumnCommand
        {
            get
            {
                return _selectUrlColumnCommand;
            }
            set
            {
                _selectUrlColumnCommand = value;
                OnPropertyChanged(SelectUrlColumnCommandPropertyName);
            }
        }
        public CommandBase DeleteUrlColumnCommand
        {
            get
            {
                return _deleteUrlColumnCommand;
            }
            set
            {
                _deleteUrlColumnCommand = value;
                OnPropertyChanged(DeleteUrlColumnCommandPropertyName);
            }
        }

        #endregion Step 2

        #region Step4

        #region QualityLevel

        /// <summary>
        /// Protected accessor for the notification name, so a derived class can raise the same
        /// notification after writing the protected backing field directly.
        /// </summary>
        protected string CreateQualityLevelPropertyName
        {
            get
            {
                return _CreateQualityLevelPropertyName;
            }

        }
        protected string UseExistingQualityLevelValuePropertyName
        {
            get
            {
                return _UseExistingQualityLevelValuePropertyName;
            }

        }

        /// <summary>
        /// True if level values would be create
        /// </summary>
        public bool CreateQualityLevelValue
        {
            get
            {
                return _createQualityLevelValue;
            }
            set
            {
                // The equality guard means re-selecting the current option raises nothing; a real
                // change raises both names so the two radio-style bindings stay in step.
                if (_createQualityLevelValue != value)
                {
                    _createQualityLevelValue = value;
                    OnPropertyChanged(CreateQualityLevelPropertyName);
                    // UseExistingQualityLevelValue is computed from the same field, so without
                    // this second notification its binding would keep showing the old state.
                    OnPropertyChanged(UseExistingQualityLevelValuePropertyName);
                }
            }
        }

        /// <summary>
        /// True if level values already exists and would need to be retrieved
        /// </summary>
        public bool UseExistingQualityLevelValue
        {
            get
            {
                // Has no field of its own: it is always the negation of the create flag, so the
                // two can never both be true.
                return !_createQualityLevelValue;
            }
            set
            {
                // Delegates to the Create setter so the change check and both notifications happen
                // in one place. For example, setting this to true while the create flag is true
                // makes the flag false and raises two notifications; setting it to true again then
                // raises none.
                CreateQualityLevelValue = !value; // Not create
            }
        }
        #endregion

        #region QualityTitle

        protected string CreateQualitySummaryPropertyName
        {
            get
            {
                return _CreateQualitySummaryPropertyName;
            }

        }
        protected string UseExistingQualitySummaryPropertyName
        {
            get
            {
                return _UseExistingQualitySummaryPropertyName;
            }

        }

        /// <summary>
        /// True if QualitySummary values would be create
        /// </summary>
        public bool CreateQualitySummaryValue
        {
            get
            {
                return _createQualitySummaryValue;
            }
            set
            {
                // Same paired notification as the quality level option, over the summary flag.
                if (_createQualitySummaryValue != value)
                {
                    _createQualitySummaryValue = value;
                    OnPropertyChanged(CreateQualitySummaryPropertyName);
                    OnPropertyChanged(UseExistingQualitySummaryPropertyName);
                }
            }
        }

        /// <summary>
        /// True if QualitySummary values already exists and would need to be retrieved
        /// </summary>
        public bool UseExistingQualitySummaryValue
        {
            get
            {
                return !_createQualitySummaryValue;
            }
            set
            {
                // Inverts and delegates, so both summary bindings update through one setter.
                CreateQualitySummaryValue = !value; // Not create
            }
        }
        #endregion

        #region NumericQuality

        protected string CreateNumericQualityPropertyName
        {
            get
            {
                return _CreateNumericQualityPropertyName;
            }

        }
        protected string UseExistingNumericQualityValuePropertyName
        {
            get
            {
                return _UseExistingNumericQualityValuePropertyName;
            }

        }

        /// <summary>
        /// True if NumericQuality values would be create
        /// </summary>
        public bool CreateNumericQualityValue
        {
            get
            {
                return _createNumericQualityValue;
            }
            set
            {
                // Same paired notification over the numeric quality flag.
                if (_createNumericQualityValue != value)
                {
                    _createNumericQualityValue = value;
                    OnPropertyChanged(CreateNumericQualityPropertyName);
                    OnPropertyChanged(UseExistingNumericQualityValuePropertyName);
                }
            }
        }

        /// <summary>
        /// True if NumericQuality values already exists and would need to be retrieved
        /// </summary>
        public bool UseExistingNumericQualityValue
        {
            get
            {
                return !_createNumericQualityValue;
            }
            set
            {
                // Inverts and delegates, so both numeric quality bindings update through one
                // setter.
                CreateNumericQualityValue = !value; // Not create
            }
        }
        #endregion


        #region QualityDate

        protected string CreateQualityDatePropertyName
        {
            get
            {
                return _CreateQualityDatePropertyName;
            }

        }
        protected string UseExistingQualityDateValuePropertyName
        {
            get
            {
                return _UseExistingQualityDateValuePropertyName;
            }

        }

        /// <summary>
        /// True if date values would be create
        /// </summary>
        public bool CreateQualityDateValue
        {
            get
            {
                return _createQualityDateValue;
            }
            set
            {
                // Same paired notification over the quality date flag.
                if (_createQualityDateValue != value)
                {
                    _createQualityDateValue = value;
                    OnPropertyChanged(CreateQualityDatePropertyName);
                    OnPropertyChanged(UseExistingQualityDateValuePropertyName);
                }
            }
        }

        /// <summary>
        /// True if date values already exists and would need to be retrieved
        /// </summary>
        public bool UseExistingQualityDateValue
        {
            get
            {
                return !_createQualityDateValue;
            }
            set
            {
                // Inverts and delegates, so both quality date bindings update through one setter.
                CreateQualityDateValue = !value; // Not create
            }
        }
        #endregion

        #region EnableQualityLevelSaving


        /// <summary>
        /// Property name of the quality saving option
        /// </summary>
        protected string EnableQualitySavingPropertyName
        {
            get
            {
                return _EnableQualitySavingPropertyName;
            }
        }

        /// <summary>
        /// True if quality values should be recorded, false otherwise
        /// </summary>
        public bool EnableQualitySavingValue
        {
            get
            {
                return _enableQualitySavingValue;
            }
            set
            {
                // Notifies even when the value is unchanged. Each step4 validator reads this flag,
                // but no column-name notification is raised here, so a view sees new results for
                // those columns only when it asks for them again.
                _enableQualitySavingValue = value;
                OnPropertyChanged(EnableQualitySavingPropertyName);
            }
        }
        #endregion

        #region QualityLevel

        /// <summary>
        /// Level Column Name Property name
        /// </summary>
        protected string QualityLevelColumnNamePropertyName
        {
            get
            {
                return _QualityLevelColumnNamePropertyName;
            }
        }

        /// <summary>
        /// Name of Level Column in the Excel file that contains the quality level of the requirement
        /// </summary>
        public string QualityLevelColumnName
        {
            get
            {
                return _qualityLevelColumnName;
            }
            set
            {
                // Null-aware change check as in step2. The name is required only while saving is
                // enabled and the level option is set to use existing values.
                if (string.Compare(_qualityLevelColumnName, value) != 0)
                {
                    _qualityLevelColumnName = value;
                    OnPropertyChanged(QualityLevelColumnNamePropertyName);
                }
            }
        }

        /// <summary>
        /// Select Quality level column
        /// </summary>
        public CommandBase SelectQualityLevelColumnCommand
        {
            get
            {
                return _selectQualityLevelColumnCommand;
            }
            set
            {
                // Same command pattern as step2; the command is null until outside code assigns
                // it.
                _selectQualityLevelColumnCommand = value;
                OnPropertyChanged(SelectQualityLevelColumnCommandPropertyName);
            }
        }
        /// <summary>
        /// Delete Quality level column
        /// </summary>
        public CommandBase DeleteQualityLevelColumnCommand
        {
            get
            {
                return _deleteQualityLevelColumnCommand;
            }
            set
            {
                _deleteQualityLevelColumnCommand = value;
                OnPropertyChanged(DeleteQualityLevelColumnCommandPropertyName);
            }
        }
        #endregion

        #region QualityTitle

        /// <summary>
        /// QualitySummary Column Name Property name
        /// </summary>
        protected string QualitySummaryColumnNamePropertyName
        {
            get
            {
                return _QualitySummaryColumnNamePropertyName;
            }
        }

        /// <summary>
        /// Name of QualitySummary Column in the Excel file that contains the quality title of the requirement
        /// </summary>
        public string QualitySummaryColumnName
        {
            get
            {
                return _qualitySummaryColumnName;
            }
            set
            {
                // Required under the same two conditions, keyed on CreateQualitySummaryValue.
                if (string.Compare(_qualitySummaryColumnName, value) != 0)
                {
                    _qualitySummaryColumnName = value;
                    OnPropertyChanged(QualitySummaryColumnNamePropertyName);
                }
            }
        }

        /// <summary>
        /// Select Quality summary column
        /// </summary>
        public CommandBase SelectQualitySummaryColumnCommand
        {
            get
            {
                return _selectQualitySummaryColumnCommand;
            }
            set
            {
                _selectQualitySummaryColumnCommand = value;
                OnPropertyChanged(SelectQualitySummaryColumnCommandPropertyName);
            }
        }
        /// <summary>
        /// Delete Quality summary column
        /// </summary>
        public CommandBase DeleteQualitySummaryColumnCommand
        {
            get
            {
                return _deleteQualitySummaryColumnCommand;
            }
            set
            {
                _deleteQualitySummaryColumnCommand = value;
                OnPropertyChanged(DeleteQualitySummaryColumnCommandPropertyName);
            }
        }
        #endregion

        #region NumericQuality

        #region QualityTitle
     
        /// <summary>
        /// Protected accessor that OnValidateStep4Field compares against to reach the numeric
        /// quality check.
        /// </summary>
        protected string NumericQualityColumnNamePropertyName
        {
            get
            {
                return _NumericQualityColumnNamePropertyName;
            }
        }

        /// <summary>
        /// Name of NumericQuality Column in the Excel file that contains the numeric quality of the requirement
        /// </summary>
        public string NumericQualityColumnName
        {
            get
            {
                return _numericQualityColumnName;
            }
            set
            {
                // Required under the same two conditions, keyed on CreateNumericQualityValue.
                if (string.Compare(_numericQualityColumnName, value) != 0)
                {
                    _numericQualityColumnName = value;
                    OnPropertyChanged(NumericQualityColumnNamePropertyName);
                }
            }
        }

        /// <summary>
        /// Select Numeric quality column
        /// </summary>
        public CommandBase SelectNumericQualityColumnCommand
        {
            get
            {
                return _selectNumericQualityColumnCommand;
            }
            set
            {
                _selectNumericQualityColumnCommand = value;
                OnPropertyChanged(SelectNumericQualityColumnCommandPropertyName);
            }
        }
        /// <summary>
        /// Delete Numeric quality column
        /// </summary>
        public CommandBase DeleteNumericQualityColumnCommand
        {
            get
            {
                return _deleteNumericQualityColumnCommand;
            }
            set
            {
                _deleteNumericQualityColumnCommand = value;
                OnPropertyChanged(DeleteNumericQualityColumnCommandPropertyName);
            }
        }
        #endregion

        #region QualityDate

        /// <summary>
        /// QualityDate Column Name Property name
        /// </summary>
        protected string QualityDateColumnNamePropertyName
        {
            get
            {
                return _QualityDateColumnNamePropertyName;
            }
        }

        /// <summary>
        /// Name of QualityDate Column in the Excel file that contains the quality date of the requirement
        /// </summary>
        public string QualityDateColumnName
        {
            get
            {
                return _qualityDateColumnName;
            }
            set
            {
                // Required under the same two conditions, keyed on CreateQualityDateValue.
                if (string.Compare(_qualityDateColumnName, value) != 0)
                {
                    _qualityDateColumnName = value;
                    OnPropertyChanged(QualityDateColumnNamePropertyName);
                }
            }
        }

        /// <summary>
        /// Select Quality date column
        /// </summary>
        public CommandBase SelectQualityDateColumnCommand
        {
            get
            {
                return _selectQualityDateColumnCommand;
            }
            set
            {
                _selectQualityDateColumnCommand = value;
                OnPropertyChanged(SelectQualityDateColumnCommandPropertyName);
            }
        }
        /// <summary>
        /// Delete Quality date column
        /// </summary>
        public CommandBase DeleteQualityDateColumnCommand
        {
            get
            {
                return _deleteQualityDateColumnCommand;
            }
            set
            {
                _deleteQualityDateColumnCommand = value;
                OnPropertyChanged(DeleteQualityDateColumnCommandPropertyName);
            }
        }
        #endregion



        #endregion

        /// <summary>
        /// Routes a field name to one of the four quality column checks through the protected name
        /// accessors; no other name, including the create and enable option names, has a branch, so
        /// those return string.Empty.
        /// </summary>
        protected string OnValidateStep4Field(string fieldName)
        {
            string message = string.Empty;

            // For example, fieldName "QualityLevelColumnName" matches the string held in
            // _QualityLevelColumnNamePropertyName and reaches ValidateQualityLevelColumName.
            if (fieldName == QualityLevelColumnNamePropertyName)
            {
                message = ValidateQualityLevelColumName();
            }
            else if (fieldName == QualitySummaryColumnNamePropertyName)
            {
                message = ValidateQualitySummaryColumnName();
            }
            else if (fieldName == NumericQualityColumnNamePropertyName)
            {
                message = ValidateNumericQualityColumnName();
            }
            else if (fieldName == QualityDateColumnNamePropertyName)
            {
                message = ValidateQualityDateColumnName();
            }

            // string.Empty here means either an unknown field or a quality column that is valid or
            // not currently required.
            return message;
        }

        /// <summary>
        /// Checks the column only when saving is on and existing values are to be read; in every
        /// other combination the name is not needed and the result is empty.
        /// </summary>
        private string ValidateQualityLevelColumName()
        {
            string message = string.Empty;

            // Trace: saving true, create false and name "  " gives
            // ERROR_QUALITY_LEVEL_COLUMN_BLANK; saving true and create true gives empty whatever
            // the name; saving false also gives empty.
            if (EnableQualitySavingValue && !CreateQualityLevelValue)
            {
                // Reads through the public properties; the getters return the backing fields
                // unchanged, so the result matches a direct field read.
                if (string.IsNullOrWhiteSpace(QualityLevelColumnName))
                {
                    message = My.Resources.Resources.ERROR_QUALITY_LEVEL_COLUMN_BLANK;
                }
                else if (string.Compare(QualityLevelColumnName, My.Resources.Resources.SELECT_COLUMN) == 0)
                {
                    // A name equal to the SELECT_COLUMN resource counts as unselected and gets the
                    // same message as a blank one.
                    message = My.Resources.Resources.ERROR_QUALITY_LEVEL_COLUMN_BLANK;
                }
            }

            return message;
        }

        /// <summary>
        /// Same gate and two-case rule as the level check, reporting
        /// ERROR_QUALITY_SUMMARY_COLUMN_BLANK.
        /// </summary>
        private string ValidateQualitySummaryColumnName()
        {
            string message = string.Empty;

            if (EnableQualitySavingValue && !CreateQualitySummaryValue)
            {
                if (string.IsNullOrWhiteSpace(QualitySummaryColumnName))
                {
                    message = My.Resources.Resources.ERROR_QUALITY_SUMMARY_COLUMN_BLANK;
                }
                else if (string.Compare(QualitySummaryColumnName, My.Resources.Resources.SELECT_COLUMN) == 0)
                {
                    message = My.Resources.Resources.ERROR_QUALITY_SUMMARY_COLUMN_BLANK;
                }
            }

            return message;
        }

        private string ValidateNumericQualityColumnName()
        {
            string message = string.Empty;

            // Same gate and two-case rule, reporting ERROR_NUMERIC_QUALITY_LEVEL_COLUMN_BLANK.
            if (EnableQualitySavingValue && !CreateNumericQualityValue)
            {
                if (string.IsNullOrWhiteSpace(NumericQualityColumnName))
                {
                    message = My.Resources.Resources.ERROR_NUMERIC_QUALITY_LEVEL_COLUMN_BLANK;
                }
                else if (string.Compare(NumericQualityColumnName, My.Resources.Resources.SELECT_COLUMN) == 0)
                {
                    message = My.Resources.Resources.ERROR_NUMERIC_QUALITY_LEVEL_COLUMN_BLANK;
                }
            }

            return message;
        }

        /// <summary>
        /// Same gate and two-case rule, reporting ERROR_QUALITY_DATE_COLUMN_BLANK. Unlike the other
        /// three quality checks it is public, so outside code can call it directly.
        /// </summary>
        public string ValidateQualityDateColumnName()
        {
            string message = string.Empty;

            // The check runs only when both conditions hold, so turning off quality saving or
            // choosing to create date values removes the requirement at once.
            if (EnableQualitySavingValue && !CreateQualityDateValue)
            {
                if (string.IsNullOrWhiteSpace(QualityDateColumnName))
                {
                    message = My.Resources.Resources.ERROR_QUALITY_DATE_COLUMN_BLANK;
                }
                else if (string.Compare(QualityDateColumnName, My.Resources.Resources.SELECT_COLUMN) == 0)
                {
                    message = My.Resources.Resources.ERROR_QUALITY_DATE_COLUMN_BLANK;
                }
            }

            return message;
        }

        #endregion Step4

        #region Cmd
        #region CancelCommand

        /// <summary>
        /// Gets the CancelCommand.
        /// </summary>
        public CommandBase CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
            set
            {
                // Notifies so that a view bound before the command was assigned picks it up.
                _cancelCommand = value;
                OnPropertyChanged(CancelCommandPropertyName);
            }
        }

        #endregion
        #region OKCommand

        /// <summary>
        /// Gets the OKCommand.
        /// </summary>
        public CommandBase OKCommand
        {
            get
            {
                return _okCommand;
            }
            set
            {
                // Same settable pattern; nothing here ties OK to validation results, so whatever
                // command is assigned decides whether invalid fields block it.
                _okCommand = value;
                OnPropertyChanged(OKCommandPropertyName);
            }
        }

        #endregion

        #region TestCommand

        /// <summary>
        /// Gets the TestCommand.
        /// </summary>
        public CommandBase TestCommand
        {
            get
            {
                return _testCommand;
            }
            set
            {
                // Same settable pattern as the other commands; starts null and stays null until
                // assigned.
                _testCommand = value;
                OnPropertyChanged(TestCommandPropertyName);
            }
        }

        #endregion
        #endregion Cmd

        #endregion

        // internal properties
        protected override string OnValidateField(string fieldName)
        {
            // Combines the two step validators behind the one override. Because each field name
            // matches at most one branch across both steps, at most one validator produces a
            // message for any call.
            string message = string.Empty;

            // Step2 runs first and covers only the six required requirement columns.
            message = OnValidateStep2Field(fieldName);
            // Step4 is consulted only when step2 returned null, empty or whitespace. For example,
            // "Title" with a valid value gets empty from step2 and then empty from step4, because
            // no step4 branch matches it.
            if (string.IsNullOrWhiteSpace(message) == true)
            {
                message = OnValidateStep4Field(fieldName);
            }

            // An empty string means no error for the field, following the convention of every
            // validator in this class.
            return message;

        }


    }

}
