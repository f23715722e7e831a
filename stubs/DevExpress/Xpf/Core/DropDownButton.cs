// Stand-in for DevExpress.Xpf.Core.DropDownButton: a button that opens its PopupContent below itself.
using System.Windows.Controls.Primitives;

namespace DevExpress.Xpf.Core
{
    public class DropDownButton : SimpleButton
    {
        private readonly Popup popup;

        public DropDownButton()
        {
            popup = new Popup { PlacementTarget = this, Placement = PlacementMode.Bottom, StaysOpen = false };
            Click += (s, e) => popup.IsOpen = popup.Child != null;
        }

        public object PopupContent
        {
            // A value that is not a UIElement comes back wrapped in a ContentControl, not as it
            // was set.
            get { return popup.Child; }
            set { popup.Child = value as System.Windows.UIElement ?? new System.Windows.Controls.ContentControl { Content = value }; }
        }
    }
}
