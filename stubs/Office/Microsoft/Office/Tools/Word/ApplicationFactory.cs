// Stand-in for Microsoft.Office.Tools.Word.ApplicationFactory (VSTO, not served): gives the VSTO
// view of a Word document and the factory of ribbon controls.
using System;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory : Microsoft.Office.Tools.Factory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }

        public Document GetVstoObject(Microsoft.Office.Interop.Word.Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            return new Document(document);
        }
    }
}
