using System.Windows.Forms;

namespace Cake.Utilities
{
    /// <summary>
    /// Chooses a folder (the folder browser with its new-folder button).
    /// </summary>
    public class FolderBrowserDialogEx
    {
        public string SelectedPath { get; set; }

        public DialogResult ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = SelectedPath, ShowNewFolderButton = true })
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    SelectedPath = dialog.SelectedPath;
                }
                return result;
            }
        }
    }
}
