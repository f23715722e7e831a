using System.IO;
using System.Windows.Controls;
using Cake.Engine;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// The connection to a file-based repository: a workbook of a folder of Excel workbooks, the folder of a Reqtify
    /// project, or a single file (the program's own XML format, ReqIF). The connection string is the path (for Excel
    /// the workbook's folder); the project is the file or folder (for Excel the workbook).
    /// </summary>
    public class FileConnectionWindow : SimpleConnectionWindow
    {
        private readonly TextBox pathTextBox;

        public FileConnectionWindow()
        {
            pathTextBox = AddField("Folder or file");
            AddButton("Browse...", Browse);
        }

        private bool IsFolderRepository => RMSType == RequirementManagementSystem.Reqtify;

        private bool IsExcel => RMSType == RequirementManagementSystem.Excel;

        public override string GetSelectedServerName => string.Empty;

        public override string GetSelectedProjectName => Path.GetFileName(GetSelectedProjectInternalCode.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));

        public override string GetSelectedProjectInternalCode => pathTextBox.Text.Trim();

        public override string GetSelectedConnectionString => IsExcel ? Path.GetDirectoryName(GetSelectedProjectInternalCode) : GetSelectedProjectInternalCode;

        protected override bool Init(string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, string server)
        {
            pathTextBox.Text = (IsExcel ? projectInternalCode : rmsConnectionString) ?? string.Empty;
            return true;
        }

        protected override string ValidateFields()
        {
            string path = GetSelectedProjectInternalCode;
            bool exists = IsFolderRepository ? Directory.Exists(path) : File.Exists(path);
            return exists ? null : string.Format("'{0}' does not exist.", path);
        }

        private void Browse()
        {
            if (IsFolderRepository)
            {
                using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = GetSelectedProjectInternalCode })
                {
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        pathTextBox.Text = dialog.SelectedPath;
                    }
                }
            }
            else
            {
                using (System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog { FileName = GetSelectedProjectInternalCode })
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
