// Stand-in for DevExpress.Xpf.Bars.BarButtonItem: a menu command (Content, Command, ItemClick, IsVisible).
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public partial class BarButtonItem : MenuItem
    {
        public BarButtonItem()
        {
            Click += (s, e) =>
            {
                ItemClickEventHandler handler = ItemClick;
                if (handler != null)
                    handler(this, new ItemClickEventArgs(this));
            };
        }

        public object Content
        {
            get { return Header; }
            set { Header = value; }
        }

        /// <summary>
        /// Shows or hides the item (unlike UIElement.IsVisible, it can be set).
        /// </summary>
        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public event ItemClickEventHandler ItemClick;
    }
}
