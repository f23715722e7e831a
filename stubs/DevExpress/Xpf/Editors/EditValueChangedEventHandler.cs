// Stand-in for DevExpress.Xpf.Editors.EditValueChangedEventHandler.
namespace DevExpress.Xpf.Editors
{
    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);
}
