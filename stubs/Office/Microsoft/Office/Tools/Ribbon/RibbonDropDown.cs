// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonDropDown (VSTO, not served): the first item is selected until another is.
using System.Collections.Generic;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonDropDown : RibbonControl
    {
        private RibbonDropDownItem selectedItem;

        internal RibbonDropDown()
        {
        }

        public IList<RibbonDropDownItem> Items { get; } = new List<RibbonDropDownItem>();

        public RibbonDropDownItem SelectedItem
        {
            get { return selectedItem ?? (Items.Count > 0 ? Items[0] : null); }
            set { selectedItem = value; }
        }
    }
}
