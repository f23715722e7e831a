// Stand-in for DevExpress.Xpf.Bars.BarCheckItem: a menu command with a check mark.
namespace DevExpress.Xpf.Bars
{
    public class BarCheckItem : BarButtonItem
    {
        public BarCheckItem()
        {
            IsCheckable = true;
        }
    }
}
