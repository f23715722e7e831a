using Cake.Engine;
using KnowledgeManager.PL.CM;
using System.Windows.Controls;

namespace Cake.DomainReuser.CM.Generic
{
    /// <summary>
    /// The comparison window's colouring for trees: the hierarchies (term tags, artifact types) colour their items as the
    /// comparison grids colour their rows.
    /// </summary>
    public class CM_Diff_GenericWindow : CM_Diff_BaseWindow
    {
        /// <summary>
        /// Paints a tree item as WPFDataGrid_LoadingRow paints a row: new green, modified yellow, deleted red, loaded grey.
        /// Items that hold no cake element keep their background.
        /// </summary>
        public static void WPFTreeView_LoadingColor(TreeViewItem item)
        {
            var cake = item.DataContext as CAKEElement;
            if (cake != null)
                item.Background = GetBackgroundColorForCakeElement(cake);
        }
    }
}
