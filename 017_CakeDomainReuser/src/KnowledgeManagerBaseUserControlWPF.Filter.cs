using System.Windows;

namespace Cake.DomainReuser
{
    /// <summary>
    /// The filter panel of a WPF list, as the WinForms lists' base has it: whether it may be hidden, the panel and
    /// the control that takes its room (the layout gives the room to the main control once the panel is collapsed).
    /// </summary>
    public partial class KnowledgeManagerBaseUserControlWPF
    {
        protected bool CanHideFilter;
        protected FrameworkElement FilterControl;
        protected FrameworkElement MainControl;

        /// <summary>
        /// Hides the filter panel, or shows it again.
        /// </summary>
        public void ExpandOrCollapseFilter()
        {
            if (!CanHideFilter || FilterControl == null || MainControl == null)
                return;

            FilterControl.Visibility = FilterControl.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
