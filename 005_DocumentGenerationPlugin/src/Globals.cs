/*
 * Holds the add-in instance and the Word application factory as static values that can each be
 * assigned only once, and builds the ribbon collection from that factory on first use. Factory
 * must be assigned before Ribbons is first read.
 */
namespace Document.Generation.Plugin
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using Microsoft.Office.Tools.Ribbon;
    using Microsoft.Office.Tools.Word;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using Word = Microsoft.Office.Interop.Word;
    using System.Windows.Forms;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    internal sealed partial class Globals
    {
        
        private Globals()
        {
        }
        
        internal static global::Document.Generation.Plugin.ThisAddIn ThisAddIn
        {
            get
            {
                return Globals._ThisAddIn;
            }
            set
            {
                // The assignment is accepted only while the field is still null; any later set
                // throws, so the instance stays fixed once it is set.
                if ((Globals._ThisAddIn == null))
                {
                    Globals._ThisAddIn = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static Microsoft.Office.Tools.Word.ApplicationFactory Factory
        {
            get
            {
                return Globals._factory;
            }
            set
            {
                // Same write-once rule as ThisAddIn: a second non-null assignment throws
                // NotSupportedException.
                if ((Globals._factory == null))
                {
                    Globals._factory = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        private static ThisRibbonCollection _ThisRibbonCollection;

        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                // The collection is created lazily and then cached; reading it while _factory is
                // still null throws.
                if ((Globals._ThisRibbonCollection == null))
                {
                    Globals._ThisRibbonCollection = new ThisRibbonCollection(Globals._factory.GetRibbonFactory());
                }
                return Globals._ThisRibbonCollection;
            }
        }
    }
}
