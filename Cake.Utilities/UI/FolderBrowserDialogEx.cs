using System.Windows.Forms;

namespace Cake.Utilities
{
    /// <summary>
    /// Chooses a folder (the folder browser with its new-folder button).
    /// </summary>
    public class FolderBrowserDialogEx : System.ComponentModel.Component
    {
        public string SelectedPath { get; set; }

        public DialogResult ShowDialog(IWin32Window owner = null)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = SelectedPath, ShowNewFolderButton = true })
            {
                DialogResult result = dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    SelectedPath = dialog.SelectedPath;
                }
                return result;
            }
        }
    }
}
