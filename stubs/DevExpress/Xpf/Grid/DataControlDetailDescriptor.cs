// Stand-in for DevExpress.Xpf.Grid.DataControlDetailDescriptor: a nested grid under each row, filled through
// ItemsSourceBinding from that row.
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace DevExpress.Xpf.Grid
{
    [ContentProperty("DataControl")]
    public class DataControlDetailDescriptor : DetailDescriptorBase
    {
        public BindingBase ItemsSourceBinding { get; set; }

        public GridControl DataControl { get; set; }

        /// <summary>
        /// The nested grid is shared by the rows: it shows the row being expanded.
        /// </summary>
        internal override FrameworkElement CreateDetail(object row)
        {
            if (DataControl == null)
                return null;
            DataControl.DataContext = row;
            if (ItemsSourceBinding != null)
                BindingOperations.SetBinding(DataControl, GridControl.ItemsSourceProperty, ItemsSourceBinding);
            return DataControl;
        }
    }
}
