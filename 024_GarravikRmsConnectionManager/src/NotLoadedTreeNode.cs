/*
 * Placeholder tree node for a project path whose children are not loaded yet. It shows the last
 * path segment, keys the node by the path plus a trailing separator, keeps the project in Tag, and
 * picks image 0 or 1 depending on whether a project was given.
 */
using System;
using System.Windows.Forms;
using Quarinor.Face;

namespace Garravik.RmsConnectionManager
{
    public class NotLoadedTreeNode : TreeNode
    {
        string _IncompletePath;
        public string IncompletePath
        {
            get { return _IncompletePath; }
            set { _IncompletePath = value; }
        }

        public NotLoadedTreeNode(string incompletePath, IProject incompletePathProject, string projectSeparator)
        {
            IncompletePath = incompletePath;
            // A null path throws here. With separator "/", "A/B/C" gives Text "C" and Name
            // "A/B/C/", while for "A/B/" the separator is the last character, so Text is the whole
            // path.
            int rightmostProjectSeparatorIndex = incompletePath.LastIndexOf(projectSeparator);
            if (rightmostProjectSeparatorIndex >= 0 && (rightmostProjectSeparatorIndex + 1) < incompletePath.Length)
            {
                Text = incompletePath.Substring(rightmostProjectSeparatorIndex + 1);
            }
            else
            {
                Text = incompletePath;
            }

            Name = incompletePath + projectSeparator;
            Tag = incompletePathProject;

            if (incompletePathProject != null)
            {
                this.ImageIndex = 0;
                this.SelectedImageIndex = 0;
            }
            else
            {
                this.ImageIndex = 1;
                this.SelectedImageIndex = 1;
            }
            // The Nodes.Add because this isn't loaded yet and we want to get the plus symbol to display so the user can expand the tree.
            Nodes.Add(new TreeNode());
        }
    }
}
