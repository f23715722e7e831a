// Stand-in for Microsoft.Office.Tools.Excel.ApplicationFactory (VSTO, not served): gives an Excel
// add-in the factory of ribbon controls.
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory : Microsoft.Office.Tools.Factory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }
}
