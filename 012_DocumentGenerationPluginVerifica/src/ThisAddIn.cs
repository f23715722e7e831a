using System;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Word = Microsoft.Office.Interop.Word;

namespace Document.Generation.Plugin.VerificationAndValidation
{
    /// <summary>
    /// The add-in Word loads: it keeps Word's application for the ribbon and gives Word the
    /// "V&amp;V Report Plugin" ribbon.
    /// </summary>
    [StartupObject(0)]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal Word.Application Application;

        public ThisAddIn(Microsoft.Office.Tools.Word.ApplicationFactory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Word.Application>(typeof(Word.Application), "Application");
            Globals.ThisAddIn = this;
        }

        protected override IRibbonExtension[] CreateRibbonObjects()
        {
            return new IRibbonExtension[] { new VerificationValidationRibbon() };
        }
    }
}
