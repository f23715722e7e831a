// Stand-in for DevExpress.Xpf.Editors.CustomItem: an item of an editor's list and the value it stands for.
namespace DevExpress.Xpf.Editors
{
    public class CustomItem
    {
        public object EditValue { get; set; }
    }
}
