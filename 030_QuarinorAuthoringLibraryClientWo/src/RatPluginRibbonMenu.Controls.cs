using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;

namespace Quarinor.Authoring.Library.Client.Word.Plugin
{
    /// <summary>
    /// The ribbon's buttons and its start: when Word shows the ribbon, the authoring entry is
    /// added to the right-click menu of the text.
    /// </summary>
    public partial class RatPluginRibbonMenu
    {
        internal RibbonButton btnAuthoring;
        internal RibbonButton btnChangeMetricTemplate;
        internal RibbonButton btnTestLicense;
        internal RibbonButton btnRqsServer;
        internal RibbonButton btnLog;
        internal RibbonButton btnAboutUs;
        internal RibbonButton btnHelp;

        private void RatPluginRibbonMenu_Load(object sender, RibbonUIEventArgs e)
        {
            eventHandler = new _CommandBarButtonEvents_ClickEventHandler(authoringClick);
            Globals.ThisAddIn.Application.WindowBeforeRightClick += Application_WindowBeforeRightClick;
        }
    }
}
