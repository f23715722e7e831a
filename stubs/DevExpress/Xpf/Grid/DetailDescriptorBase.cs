// Stand-in for DevExpress.Xpf.Grid.DetailDescriptorBase: what a grid shows under an expanded row.
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public abstract class DetailDescriptorBase : DependencyObject
    {
        /// <summary>
        /// Element shown under the given row, or null when the descriptor shows nothing.
        /// </summary>
        internal abstract FrameworkElement CreateDetail(object row);
    }
}
