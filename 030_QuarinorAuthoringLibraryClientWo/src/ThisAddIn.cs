/*
 * Hosts the add-in inside Word. The constructor stores the factory in Globals, Initialize fetches
 * Word's Application object and publishes the add-in in Globals, and CreateRibbonObjects supplies
 * the ribbon.
 */
using System;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Quarinor.Authoring.Library.Client.Word.Plugin
{
    /// <summary>
    /// The add-in Word loads: it keeps Word's application for the ribbon and gives Word the "RAT"
    /// ribbon.
    /// </summary>
    [StartupObject(0)]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal global::Microsoft.Office.Interop.Word.Application Application;

        public ThisAddIn(Microsoft.Office.Tools.Word.ApplicationFactory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Globals.ThisAddIn is set only after Application is fetched, so code reaching the
            // add-in through Globals finds Application already assigned.
            this.Application = this.GetHostItem<global::Microsoft.Office.Interop.Word.Application>(typeof(global::Microsoft.Office.Interop.Word.Application), "Application");
            Globals.ThisAddIn = this;
        }

        protected override IRibbonExtension[] CreateRibbonObjects()
        {
            // Each call builds a new RatPluginRibbonMenu.
            return new IRibbonExtension[] { new RatPluginRibbonMenu() };
        }
    }
}
