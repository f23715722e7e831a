/*
 * View model for the SQL file panel. It holds the SQL file path, a flag derived from it telling
 * whether a file is chosen, and four command slots that the code-behind fills during Init. Setting
 * SqlFile raises change notifications for the path and for the derived flag, so controls bound to
 * either refresh together. Validation reports an error only when SqlFile is blank. It does not
 * check that the file exists.
 */
using Cake.RepositoryConnectionManager.My.Resources;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.RepositoryConnectionManager
{
    public class DatabaseConnectionAndOneFileUserControlModel : ValidatableViewModelBase
    {
        #region Sql
        #region SqlFile

        private string _sqlFile;
        private const string SqlFilePropertyName = "SqlFile";
        public string SqlFile
        {
            get { return _sqlFile; }
            set
            {
                _sqlFile = value;
                this.OnPropertyChanged(SqlFilePropertyName);
                // IsThereSqlFileFileSelected has no setter, so this notification is the only way
                // bindings learn that its value changed.
                this.OnPropertyChanged(IsThereParsingOptionsFileSelectedPropertyName);
            }
        }

        /// <summary>
        /// The constant's identifier differs from the property, but its value is the property's
        /// exact name, which is what the notification needs.
        /// </summary>
        private const string IsThereParsingOptionsFileSelectedPropertyName = "IsThereSqlFileFileSelected";
        public bool IsThereSqlFileFileSelected
        {
            // Whitespace counts as no file. For example, "  " gives false and "C:\x.sql" gives
            // true.
            get { return !string.IsNullOrWhiteSpace(_sqlFile); }
        }

        /// <summary>
        /// The command setters raise notifications because the commands are assigned after the view
        /// has bound to this model.
        /// </summary>
        private DelegateCommand<object> _BrowseSqlFileCommand;
        private const string BrowseSqlFileCommandPropertyName = "BrowseSqlFileCommand";

        public DelegateCommand<object> BrowseSqlFileCommand
        {
            get { return _BrowseSqlFileCommand; }
            set
            {
                _BrowseSqlFileCommand = value;
                this.OnPropertyChanged(BrowseSqlFileCommandPropertyName);
            }
        }

        private DelegateCommand<object> _DeleteSqlFileCommand;
        private const string DeleteSqlFileCommandPropertyName = "DeleteSqlFileCommand";

        public DelegateCommand<object> DeleteSqlFileCommand
        {
            get { return _DeleteSqlFileCommand; }
            set
            {
                _DeleteSqlFileCommand = value;
                this.OnPropertyChanged(DeleteSqlFileCommandPropertyName);
            }
        }


        private DelegateCommand<object> _EditSqlConnectionCommand;
        private const string EditSqlConnectionCommandPropertyName = "EditSqlConnectionCommand";

        public DelegateCommand<object> EditSqlConnectionCommand
        {
            get { return _EditSqlConnectionCommand; }
            set
            {
                _EditSqlConnectionCommand = value;
                this.OnPropertyChanged(EditSqlConnectionCommandPropertyName);
            }
        }

        private DelegateCommand<object> _CreateANewSqlConnectionCommand;
        private const string CreateANewSqlConnectionCommandPropertyName = "CreateANewSqlConnectionCommand";

        public DelegateCommand<object> CreateANewSqlConnectionCommand
        {
            get { return _CreateANewSqlConnectionCommand; }
            set
            {
                _CreateANewSqlConnectionCommand = value;
                this.OnPropertyChanged(CreateANewSqlConnectionCommandPropertyName);
            }
        }

        /// <summary>
        /// The field name comparison ignores case. A null result marks the field as valid.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            string result = null;
            if (string.Compare(SqlFilePropertyName, fieldName, true) == 0)
            {
                if (string.IsNullOrWhiteSpace(this.SqlFile))
                {
                    result = DatabaseConnectionAndOneFileUserControlResources.Error_SqlFile_Cannot_Be_Empty;
                }
            }

            return result;
        }
        #endregion

        #endregion
    }
}
