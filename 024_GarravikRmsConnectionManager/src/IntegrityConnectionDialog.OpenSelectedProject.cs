using System.Windows.Forms;
using Quarinor.Face;

namespace Garravik.RmsConnectionManager
{
    public partial class IntegrityConnectionDialog
    {
        /// <summary>
        /// Accepts the dialog with the project of the selected node (a folder or placeholder node is no project),
        /// once the connection name is valid; the project carries the quality database choice.
        /// </summary>
        private void OpenSelectedProject()
        {
            TreeNode node = this.projectsTree.SelectedNode;
            if (node != null && node.Tag is IProject project && this.ValidateChildren())
            {
                this.selectedProject = this.GetProjectWithCustomQualityInfo(project, project.Database);
                if (this.selectedProject != null)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }
    }
}
