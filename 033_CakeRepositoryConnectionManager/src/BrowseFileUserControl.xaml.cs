/*
 * Lets the user pick one existing file through an open-file dialog and exposes the choice and its
 * validity to the host. Init must run first. It sets the view model's group box header, seeds the
 * selected path, and binds the select command to SelectFile. It also stores the dialog title,
 * filter and initial folder in fields that SelectFile reads later. SelectedFilePath and Validate
 * both read back from the view model, so they reflect whatever Init or the last accepted dialog
 * left there.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using Microsoft.Win32;
using Cake.Engine;
using Cake.RepositoryConnectionManager.My.Resources;
using Privara.Windows.MVVM.Commands;

namespace Cake.RepositoryConnectionManager
{
    public partial class BrowseFileUserControl : UserControl
    {
        /// <summary>
        /// Set only by Init and read by SelectFile, so the dialog shows empty settings if the
        /// command fires before Init has run.
        /// </summary>
        private string openFileDialogTitle;
        private string openFileDialogFilter;
        private string openFileDialogInitialPath;

        public BrowseFileUserControl()
        {
            this.InitializeComponent();
        }

        public string SelectedFilePath
        {
            get { return this.ViewModel.SelectedFilePath; }
        }

        /// <summary>
        /// The result starts true and is never changed, so callers get true for any arguments.
        /// </summary>
        public bool Init(string selectedFilePath,
                         OslcKmType currentOslcKmType,
                         Nullable<OslcKmSubType> currentOslcKmSubType,
                         string title,
                         string filter,
                         string initialPath = null)
        {
            bool result = true;

            // A subtype, when present, names the group box in place of the type, so the more
            // specific friendly name wins.
            if (currentOslcKmSubType.HasValue)
            {
                this.ViewModel.SelectFileGroupBox_Header = string.Format(BrowseFileUserControlResources.SelectFileGroupBox_Header_Format, currentOslcKmSubType.Value.GetFriendlyName());
            }
            else
            {
                this.ViewModel.SelectFileGroupBox_Header = string.Format(BrowseFileUserControlResources.SelectFileGroupBox_Header_Format, currentOslcKmType.GetFriendlyName());
            }

            this.ViewModel.SelectedFilePath = selectedFilePath;

            // The command is replaced on each call, so calling Init again rebinds it without
            // stacking handlers.
            this.ViewModel.SelectFileCommand = new DelegateCommand<object>((object obj) =>
            {
                this.SelectFile();
            });

            this.openFileDialogTitle = title;
            this.openFileDialogFilter = filter;
            this.openFileDialogInitialPath = initialPath;

            return result;
        }

        private void SelectFile()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = this.openFileDialogTitle;
            dialog.Filter = this.openFileDialogFilter;

            // The starting folder is chosen in order: the initialPath given to Init if that
            // directory exists, then the folder of the current selection if that file exists, then
            // the executing assembly's location.
            if (!string.IsNullOrWhiteSpace(this.openFileDialogInitialPath) && Directory.Exists(this.openFileDialogInitialPath))
            {
                dialog.InitialDirectory = this.openFileDialogInitialPath;
            }
            else if (!string.IsNullOrWhiteSpace(this.ViewModel.SelectedFilePath) && File.Exists(this.ViewModel.SelectedFilePath))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(this.ViewModel.SelectedFilePath);
            }
            else
            {
                dialog.InitialDirectory = Assembly.GetExecutingAssembly().Location;
            }

            // ShowDialog returns a nullable bool. Only an explicit true stores the chosen name, so
            // cancelling keeps the previous path.
            if (dialog.ShowDialog() == true)
            {
                this.ViewModel.SelectedFilePath = dialog.FileName;
            }
        }

        /// <summary>
        /// Delegates to the view model, which checks SelectedFilePath for blankness and for
        /// existence on disk.
        /// </summary>
        public bool Validate()
        {
            return this.ViewModel.IsValid();
        }
    }
}
