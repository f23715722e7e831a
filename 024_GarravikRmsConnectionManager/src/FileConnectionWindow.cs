using System.IO;
using System.Windows.Controls;
using Cake.Engine;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// The connection to a file-based repository: a folder of Excel workbooks or of a Reqtify project, or a
    /// single file (the program's own XML format, ReqIF). The connection string is the path; the project is the
    /// file or folder.
    /// </summary>
    public class FileConnectionWindow : SimpleConnectionWindow
    {
        private readonly TextBox pathTextBox;

        public FileConnectionWindow()
        {
            pathTextBox = AddField("Folder or file");
            AddButton("Browse...", Browse);
        }

        private bool IsFolderRepository => RMSType == RequirementManagementSystem.Excel || RMSType == RequirementManagementSystem.Reqtify;

        public override string GetSelectedServerName => string.Empty;

        public override string GetSelectedProjectName => Path.GetFileName(GetSelectedConnectionString.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));

        public override string GetSelectedProjectInternalCode => GetSelectedConnectionString;

        public override string GetSelectedConnectionString => pathTextBox.Text.Trim();

        protected override bool Init(string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, string server)
        {
            pathTextBox.Text = rmsConnectionString ?? string.Empty;
            return true;
        }

        protected override string ValidateFields()
        {
            string path = GetSelectedConnectionString;
            bool exists = IsFolderRepository ? Directory.Exists(path) : File.Exists(path);
            return exists ? null : string.Format("'{0}' does not exist.", path);
        }

        private void Browse()
        {
            if (IsFolderRepository)
            {
                using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = GetSelectedConnectionString })
                {
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        pathTextBox.Text = dialog.SelectedPath;
                    }
                }
            }
            else
            {
                using (System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog { FileName = GetSelectedConnectionString })
                {
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        pathTextBox.Text = dialog.FileName;
                    }
                }
            }
        }
    }
}
