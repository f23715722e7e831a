// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonFactory (VSTO, not served): makes ribbon controls and knows the ribbons made with it.
using System.Collections.Generic;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory
    {
        internal RibbonFactory()
        {
        }

        internal List<RibbonBase> Ribbons { get; } = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab()
        {
            return new RibbonTab();
        }

        public RibbonGroup CreateRibbonGroup()
        {
            return new RibbonGroup();
        }

        public RibbonButton CreateRibbonButton()
        {
            return new RibbonButton();
        }

        public RibbonSeparator CreateRibbonSeparator()
        {
            return new RibbonSeparator();
        }

        public RibbonMenu CreateRibbonMenu()
        {
            return new RibbonMenu();
        }

        public RibbonCheckBox CreateRibbonCheckBox()
        {
            return new RibbonCheckBox();
        }

        public RibbonDropDown CreateRibbonDropDown()
        {
            return new RibbonDropDown();
        }

        public RibbonDropDownItem CreateRibbonDropDownItem()
        {
            return new RibbonDropDownItem();
        }
    }
}
