/*
 * Extension helpers for swapping user controls inside a placeholder panel. A caller can check
 * whether the panel already holds the wanted type, then empty it with layout suspended before
 * adding a new control. A toolstrip button's icon and tooltip follow the current control's filter
 * state.
 */
using System.Drawing;
using System.Windows.Forms;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser
{
    public static class WinFormsUtils
    {
        public static bool CanChangeOption(this Control userControlPlaceHolderPanel, System.Type userControlType)
        {
            // True when the panel is empty or its first child is of a different type. Only
            // Controls[0] is checked, and the types must match exactly, so a subclass counts as
            // different.
            return userControlPlaceHolderPanel.Controls.Count == 0 || ((userControlPlaceHolderPanel.Controls.Count > 0) && userControlPlaceHolderPanel.Controls[0].GetType() != userControlType);
        }

        public static void ClearPanel(this Panel userControlPlaceHolderPanel)
        {
            // Layout is suspended while the children are removed and resumed afterwards.
            userControlPlaceHolderPanel.SuspendLayout();
            userControlPlaceHolderPanel.Controls.FastClear();
            userControlPlaceHolderPanel.ResumeLayout();
        }

        public static void RefreshExpandCollapseToolStripButtomFromUserControl(this ToolStripButton expandCollapseFiltersToolStripButton, KnowledgeManagerBaseUserControl currentUserControl, ImageList expandCollapseFilterImageList)
        {
            // Needs at least two images, because index 1 is read.
            if (expandCollapseFilterImageList != null && expandCollapseFilterImageList.Images.Count > 1 && expandCollapseFiltersToolStripButton != null)
            {
                // A null control counts as filters shown: it gets Images[0] and the collapse
                // tooltip.
                var currentIcon = currentUserControl == null || currentUserControl.FilterShown
                        ? expandCollapseFilterImageList.Images[0]
                        : expandCollapseFilterImageList.Images[1];
                expandCollapseFiltersToolStripButton.Image = currentIcon;
                expandCollapseFiltersToolStripButton.ToolTipText = currentUserControl == null || currentUserControl.FilterShown
                                    ? Properties.Resources.CollapseFilterOnWorkingArea
                                    : Properties.Resources.ExpandFilterOnWorkingArea;
            }
        }

        public static Color NotSelectedOptionIluminationColor = Color.Transparent;
        public static Color SelectedOptionIluminationColor = Color.LightBlue;
        public static Color SelectedIndexingOptionIluminationColor = Color.Beige;
    }
}
