using Office = Microsoft.Office.Core;
using OfficeTools = Microsoft.Office.Tools.Ribbon;

namespace Quarinor.Authoring.Library.Client.Excel.Plugin
{
    /// <summary>
    /// The ribbon's buttons and its start: when Excel shows the ribbon, the launcher is made and
    /// the add-in follows the workbooks opened and the right-clicks on cells.
    /// </summary>
    public partial class RatPluginRibbonMenu
    {
        internal OfficeTools.RibbonButton btnAuthoring;
        internal OfficeTools.RibbonButton btnSetup;
        internal OfficeTools.RibbonButton btnChangeMetricTemplate;
        internal OfficeTools.RibbonButton btnTestLicense;
        internal OfficeTools.RibbonButton btnChangeRqsServer;
        internal OfficeTools.RibbonButton btnLog;
        internal OfficeTools.RibbonButton btnAboutUs;
        internal OfficeTools.RibbonButton btnHelp;

        private void RatPluginRibbonMenu_Load(object sender, OfficeTools.RibbonUIEventArgs e)
        {
            launcher = new ExcelLauncher();
            eventHandler = new Office._CommandBarButtonEvents_ClickEventHandler(AuthoringMenuItemClick);
            eventHandlerNormalAuthoring = new Office._CommandBarButtonEvents_ClickEventHandler(NormalAuthoringMenuItemClick);
            Globals.ThisAddIn.Application.SheetBeforeRightClick += Application_SheetBeforeRightClick;
            Globals.ThisAddIn.Application.WorkbookOpen += Application_WorkbookOpen;
        }

        /// <summary>
        /// Puts the two authoring entries on top of the cell's right-click menu: authoring the
        /// selected row into the configured columns, and authoring the text of this cell alone.
        /// </summary>
        private void AddAuthoringMenuItem()
        {
            Office.CommandBar cellMenu = GetCellContextMenu();

            Office.CommandBarButton cellAuthoring = (Office.CommandBarButton)cellMenu.Controls.Add(Office.MsoControlType.msoControlButton, System.Type.Missing, System.Type.Missing, 1, true);
            cellAuthoring.Style = Office.MsoButtonStyle.msoButtonCaption;
            cellAuthoring.Caption = Properties.Resources.CONTEXT_MENU_AUTHORING_CELL;
            cellAuthoring.Tag = "AuthoringCell_Tag";
            cellAuthoring.Click += eventHandler;

            Office.CommandBarButton rowAuthoring = (Office.CommandBarButton)cellMenu.Controls.Add(Office.MsoControlType.msoControlButton, System.Type.Missing, System.Type.Missing, 1, true);
            rowAuthoring.Style = Office.MsoButtonStyle.msoButtonCaption;
            rowAuthoring.Caption = Properties.Resources.CONTEXT_MENU_AUTHORING;
            rowAuthoring.Tag = "Authoring_Tag";
            rowAuthoring.BeginGroup = true;
            rowAuthoring.Click += eventHandlerNormalAuthoring;
        }
    }
}
