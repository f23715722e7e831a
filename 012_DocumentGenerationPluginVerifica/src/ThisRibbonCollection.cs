using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;

namespace Document.Generation.Plugin.VerificationAndValidation
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal VerificationValidationRibbon VerificationValidationRibbon
        {
            get
            {
                return this.GetRibbon<VerificationValidationRibbon>();
            }
        }
        
        internal ThisRibbonCollection(RibbonFactory factory) : 
                base(factory)
        {
        }
    }
}
