// Stand-in for DevExpress.Xpf.Grid.TableView's scrolling to a row and its master-detail switch.
namespace DevExpress.Xpf.Grid
{
    public partial class TableView
    {
        /// <summary>
        /// Whether rows expand to show their details (the stand-in shows none).
        /// </summary>
        public bool AllowMasterDetail { get; set; }

        public void ScrollIntoView(int rowHandle)
        {
            (DataControl?.GetRowElement(rowHandle))?.BringIntoView();
        }
    }
}
