namespace Quarinor.Authoring.Library.Client.Word.Plugin {
    using System.CodeDom.Compiler;
    using Microsoft.Office.Tools.Ribbon;
    
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    internal sealed class ThisRibbonCollection : RibbonCollectionBase {
        
        internal RatPluginRibbonMenu RatPluginRibbonMenu {
            get {
                return this.GetRibbon<RatPluginRibbonMenu>();
            }
        }

        internal ThisRibbonCollection(RibbonFactory factory) : base(factory) {
        }
    }
}
