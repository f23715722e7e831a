using System.Data;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Microsoft.Win32;

namespace Cake.DomainReuser.Domain.Terminology.ExcelImports
{
    /// <summary>
    /// A dialog importing an Excel workbook into the data store: the file's path (typed or browsed for), OK and
    /// Cancel. OK with a path imports the file (ImportFile) and closes with true; without one it does nothing.
    /// </summary>
    public abstract class ExcelFileImportWindow : Window
    {
        private readonly TextBox filePath = new TextBox();
        private readonly string fileFilter;

        protected DataStore dataStore;

        /// <param name="title">The window's title.</param>
        /// <param name="fileFilter">The browse dialog's file filter.</param>
        protected ExcelFileImportWindow(string title, string fileFilter)
        {
            this.fileFilter = fileFilter;
            Title = title;
            Width = 480;
            SizeToContent = SizeToContent.Height;
            DockPanel file = new DockPanel();
            Button browse = new Button { Content = "...", MinWidth = 30, Margin = new Thickness(4, 0, 0, 0) };
            browse.Click += (s, e) => Browse();
            DockPanel.SetDock(browse, Dock.Right);
            file.Children.Add(browse);
            file.Children.Add(filePath);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            Button ok = new Button { Content = "OK", MinWidth = 75, IsDefault = true };
            ok.Click += (s, e) => Import();
            buttons.Children.Add(ok);
            buttons.Children.Add(new Button { Content = "Cancel", MinWidth = 75, IsCancel = true, Margin = new Thickness(4, 0, 0, 0) });
            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(file);
            panel.Children.Add(buttons);
            Content = panel;
        }

        public void Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
        }

        /// <summary>
        /// Imports the workbook at the path given.
        /// </summary>
        protected abstract void ImportFile(string path);

        /// <summary>
        /// The workbook's first sheet (its first row the header), or null when it has none.
        /// </summary>
        protected static DataTable FirstSheet(string path)
        {
            DataSet workbook = TermExtractorViewModel.ReadWorkbook(path);
            return workbook.Tables.Count > 0 ? workbook.Tables[0] : null;
        }

        private void Browse()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = fileFilter };
            if (dialog.ShowDialog(this) == true)
            {
                filePath.Text = dialog.FileName;
            }
        }

        private void Import()
        {
            if (string.IsNullOrWhiteSpace(filePath.Text))
            {
                return;
            }
            ImportFile(filePath.Text);
            DialogResult = true;
        }
    }
}
