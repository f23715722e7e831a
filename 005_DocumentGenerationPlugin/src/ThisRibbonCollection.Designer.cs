namespace Document.Generation.Plugin
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal TraceabilityRibbon TraceabilityRibbon
        {
            get
            {
                return this.GetRibbon<TraceabilityRibbon>();
            }
        }
        
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : 
                base(factory)
        {
        }
    }
}
