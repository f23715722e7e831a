/*
 * View model behind the single-file browse control. It holds the group box header, the selected
 * path and the select command, and each setter raises a change notification so bound UI refreshes
 * when the code-behind assigns them. Validation works by field name through OnValidateField, and
 * only SelectedFilePath is checked. A blank value and a path to a file that does not exist each
 * produce their own resource message. Any other field yields null.
 */
using Cake.Engine;
using Cake.RepositoryConnectionManager.My.Resources;
using System.IO;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.RepositoryConnectionManager
{
    public class BrowseFileUserControlModel : ValidatableViewModelBase
    {
        public BrowseFileUserControlModel()
        {
            // The header starts as the raw format string and stays that way until Init formats it
            // with a type or subtype name.
            this._SelectFileGroupBox_Header = BrowseFileUserControlResources.SelectFileGroupBox_Header_Format;
        }

        #region Properties

        #region SelectFileGroupBox_Header

        private string _SelectFileGroupBox_Header;
        /// <summary>
        /// These name constants must match the property names exactly, because bindings and
        /// validation look properties up by these strings.
        /// </summary>
        private const string SelectFileGroupBox_HeaderPropertyName = "SelectFileGroupBox_Header";
        public string SelectFileGroupBox_Header
        {
            get { return _SelectFileGroupBox_Header; }
            set
            {
                _SelectFileGroupBox_Header = value;
                this.OnPropertyChanged(SelectFileGroupBox_HeaderPropertyName);
            }
        }

        #endregion

        #region SelectedFilePath

        private string _selectedFilePath;
        private const string SelectedFilePathPropertyName = "SelectedFilePath";
        public string SelectedFilePath
        {
            get { return _selectedFilePath; }
            set
            {
                _selectedFilePath = value;
                this.OnPropertyChanged(SelectedFilePathPropertyName);
            }
        }

        #endregion

        #region SelectFileCommand

        private DelegateCommand<object> _selectFileCommand;
        private const string SelectFileCommandPropertyName = "SelectFileCommand";
        public DelegateCommand<object> SelectFileCommand
        {
            get { return _selectFileCommand; }
            set
            {
                _selectFileCommand = value;
                this.OnPropertyChanged(SelectFileCommandPropertyName);
            }
        }

        #endregion

        #endregion


        #region Overrides of ViewModelBase

        /// <summary>
        /// Returning null means the field has no error.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            string result = null;

            // The name comparison ignores case, so "selectedfilepath" is checked the same way as
            // "SelectedFilePath".
            if (string.Compare(fieldName, SelectedFilePathPropertyName, ignoreCase: true) == 0)
            {
                // Null, "" and "   " all count as empty. A path such as a file that was deleted
                // after selection passes this check and fails the File.Exists test below.
                if (string.IsNullOrWhiteSpace(this.SelectedFilePath))
                {
                    result = BrowseFileUserControlResources.SelectedFileIsEmpty;
                }
                else if (!File.Exists(this.SelectedFilePath))
                {
                    result = BrowseFileUserControlResources.SelectedFileDoesNotExists;
                }
            }

            return result;
        }

        #endregion
    }
}
