// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonCollectionBase (VSTO, not served): the add-in's ribbons by type (Globals.Ribbons).
using System.Linq;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;

        protected RibbonCollectionBase(RibbonFactory factory)
        {
            this.factory = factory;
        }

        protected T GetRibbon<T>() where T : RibbonBase
        {
            return factory.Ribbons.OfType<T>().FirstOrDefault();
        }
    }
}
