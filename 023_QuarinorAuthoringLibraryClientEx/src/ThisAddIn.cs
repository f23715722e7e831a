using System;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Quarinor.Authoring.Library.Client.Excel.Plugin
{
    /// <summary>
    /// The add-in Excel loads: it keeps Excel's application for the ribbon and gives Excel the
    /// "RAT" ribbon.
    /// </summary>
    [StartupObject(0)]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal global::Microsoft.Office.Interop.Excel.Application Application;

        public ThisAddIn(Microsoft.Office.Tools.Excel.ApplicationFactory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<global::Microsoft.Office.Interop.Excel.Application>(typeof(global::Microsoft.Office.Interop.Excel.Application), "Application");
            Globals.ThisAddIn = this;
        }

        protected override IRibbonExtension[] CreateRibbonObjects()
        {
            return new IRibbonExtension[] { new RatPluginRibbonMenu() };
        }
    }
}
