using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts
{
    /// <summary>
    /// The expander "button" for <see cref="TreeViewItem"/>s of a tree list view.
    /// </summary>
    public class TreeListViewExpander : ToggleButton
    {
        public TreeListViewExpander() : base()
        { }
    }
}
