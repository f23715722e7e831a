// Stand-in for Microsoft.Office.Core.CommandBarButton (Office, not served): a menu entry with a
// caption and a picture; the host clicks it through Execute.
namespace Microsoft.Office.Core
{
    public class CommandBarButton : CommandBarControl
    {
        internal CommandBarButton(bool temporary)
            : base(temporary)
        {
        }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        public MsoButtonStyle Style { get; set; }

        public stdole.IPictureDisp Picture { get; set; }

        public void Execute()
        {
            bool cancelDefault = false;
            Click?.Invoke(this, ref cancelDefault);
        }
    }
}
