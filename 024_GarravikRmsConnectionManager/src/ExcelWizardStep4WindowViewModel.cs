using System.Collections.Generic;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// View model of the wizard's quality step: whether the quality results are saved in the workbook and,
    /// for each result, the existing column it goes to or that the column is created. A column is required
    /// only while saving is on and the column is not created (as the configuration editor checks it).
    /// </summary>
    public class ExcelWizardStep4WindowViewModel : ValidatableViewModelBase
    {
        private IEnumerable<string> _columnsView;
        private bool _enableQualitySavingValue;
        private CommandBase _okCommand, _cancelCommand, _backCommand, _testCommand;
        private string _QualityLevelColumnName;
        private bool _CreateQualityLevelValue;
        private CommandBase _SelectQualityLevelColumnCommand, _DeleteQualityLevelColumnCommand;
        private string _QualitySummaryColumnName;
        private bool _CreateQualitySummaryValue;
        private CommandBase _SelectQualitySummaryColumnCommand, _DeleteQualitySummaryColumnCommand;
        private string _QualityDateColumnName;
        private bool _CreateQualityDateValue;
        private CommandBase _SelectQualityDateColumnCommand, _DeleteQualityDateColumnCommand;
        private string _NumericQualityColumnName;
        private bool _CreateNumericQualityValue;
        private CommandBase _SelectNumericQualityColumnCommand, _DeleteNumericQualityColumnCommand;

        public IEnumerable<string> ColumnsView
        {
            get { return _columnsView; }
            set { _columnsView = value; OnPropertyChanged("ColumnsView"); }
        }

        public bool EnableQualitySavingValue
        {
            get { return _enableQualitySavingValue; }
            set { _enableQualitySavingValue = value; OnPropertyChanged("EnableQualitySavingValue"); }
        }

        public string QualityLevelColumnName
        {
            get { return _QualityLevelColumnName; }
            set { _QualityLevelColumnName = value; OnPropertyChanged("QualityLevelColumnName"); }
        }

        public bool CreateQualityLevelValue
        {
            get { return _CreateQualityLevelValue; }
            set { _CreateQualityLevelValue = value; OnPropertyChanged("CreateQualityLevelValue"); OnPropertyChanged("QualityLevelColumnName"); }
        }

        public CommandBase SelectQualityLevelColumnCommand
        {
            get { return _SelectQualityLevelColumnCommand; }
            set { _SelectQualityLevelColumnCommand = value; OnPropertyChanged("SelectQualityLevelColumnCommand"); }
        }

        public CommandBase DeleteQualityLevelColumnCommand
        {
            get { return _DeleteQualityLevelColumnCommand; }
            set { _DeleteQualityLevelColumnCommand = value; OnPropertyChanged("DeleteQualityLevelColumnCommand"); }
        }

        public string QualitySummaryColumnName
        {
            get { return _QualitySummaryColumnName; }
            set { _QualitySummaryColumnName = value; OnPropertyChanged("QualitySummaryColumnName"); }
        }

        public bool CreateQualitySummaryValue
        {
            get { return _CreateQualitySummaryValue; }
            set { _CreateQualitySummaryValue = value; OnPropertyChanged("CreateQualitySummaryValue"); OnPropertyChanged("QualitySummaryColumnName"); }
        }

        public CommandBase SelectQualitySummaryColumnCommand
        {
            get { return _SelectQualitySummaryColumnCommand; }
            set { _SelectQualitySummaryColumnCommand = value; OnPropertyChanged("SelectQualitySummaryColumnCommand"); }
        }

        public CommandBase DeleteQualitySummaryColumnCommand
        {
            get { return _DeleteQualitySummaryColumnCommand; }
            set { _DeleteQualitySummaryColumnCommand = value; OnPropertyChanged("DeleteQualitySummaryColumnCommand"); }
        }

        public string QualityDateColumnName
        {
            get { return _QualityDateColumnName; }
            set { _QualityDateColumnName = value; OnPropertyChanged("QualityDateColumnName"); }
        }

        public bool CreateQualityDateValue
        {
            get { return _CreateQualityDateValue; }
            set { _CreateQualityDateValue = value; OnPropertyChanged("CreateQualityDateValue"); OnPropertyChanged("QualityDateColumnName"); }
        }

        public CommandBase SelectQualityDateColumnCommand
        {
            get { return _SelectQualityDateColumnCommand; }
            set { _SelectQualityDateColumnCommand = value; OnPropertyChanged("SelectQualityDateColumnCommand"); }
        }

        public CommandBase DeleteQualityDateColumnCommand
        {
            get { return _DeleteQualityDateColumnCommand; }
            set { _DeleteQualityDateColumnCommand = value; OnPropertyChanged("DeleteQualityDateColumnCommand"); }
        }

        public string NumericQualityColumnName
        {
            get { return _NumericQualityColumnName; }
            set { _NumericQualityColumnName = value; OnPropertyChanged("NumericQualityColumnName"); }
        }

        public bool CreateNumericQualityValue
        {
            get { return _CreateNumericQualityValue; }
            set { _CreateNumericQualityValue = value; OnPropertyChanged("CreateNumericQualityValue"); OnPropertyChanged("NumericQualityColumnName"); }
        }

        public CommandBase SelectNumericQualityColumnCommand
        {
            get { return _SelectNumericQualityColumnCommand; }
            set { _SelectNumericQualityColumnCommand = value; OnPropertyChanged("SelectNumericQualityColumnCommand"); }
        }

        public CommandBase DeleteNumericQualityColumnCommand
        {
            get { return _DeleteNumericQualityColumnCommand; }
            set { _DeleteNumericQualityColumnCommand = value; OnPropertyChanged("DeleteNumericQualityColumnCommand"); }
        }

        public CommandBase OKCommand
        {
            get { return _okCommand; }
            set { _okCommand = value; OnPropertyChanged("OKCommand"); }
        }

        public CommandBase CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; OnPropertyChanged("CancelCommand"); }
        }

        public CommandBase BackCommand
        {
            get { return _backCommand; }
            set { _backCommand = value; OnPropertyChanged("BackCommand"); }
        }

        public CommandBase TestCommand
        {
            get { return _testCommand; }
            set { _testCommand = value; OnPropertyChanged("TestCommand"); }
        }

        protected override string OnValidateField(string fieldName)
        {
            switch (fieldName)
            {
                case "QualityLevelColumnName":
                    return ValidateColumn(QualityLevelColumnName, CreateQualityLevelValue, My.Resources.Resources.ERROR_QUALITY_LEVEL_COLUMN_BLANK);
                case "QualitySummaryColumnName":
                    return ValidateColumn(QualitySummaryColumnName, CreateQualitySummaryValue, My.Resources.Resources.ERROR_QUALITY_SUMMARY_COLUMN_BLANK);
                case "QualityDateColumnName":
                    return ValidateColumn(QualityDateColumnName, CreateQualityDateValue, My.Resources.Resources.ERROR_QUALITY_DATE_COLUMN_BLANK);
                case "NumericQualityColumnName":
                    return ValidateColumn(NumericQualityColumnName, CreateNumericQualityValue, My.Resources.Resources.ERROR_NUMERIC_QUALITY_LEVEL_COLUMN_BLANK);
                default:
                    return string.Empty;
            }
        }

        private string ValidateColumn(string columnName, bool created, string blankMessage)
        {
            if (EnableQualitySavingValue && !created
                && (string.IsNullOrWhiteSpace(columnName) || string.Compare(columnName, My.Resources.Resources.SELECT_COLUMN) == 0))
            {
                return blankMessage;
            }
            return string.Empty;
        }
    }
}
