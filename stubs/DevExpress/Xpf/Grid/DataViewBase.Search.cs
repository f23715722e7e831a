// Stand-in for DevExpress.Xpf.Grid.DataViewBase's search text (the text typed in the view's search panel).
namespace DevExpress.Xpf.Grid
{
    public abstract partial class DataViewBase
    {
        public string SearchString
        {
            get { return (string)GetValue(TableView.SearchStringProperty); }
            set { SetValue(TableView.SearchStringProperty, value); }
        }
    }
}
