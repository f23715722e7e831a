// Stand-in for System.Windows.Controls.DataGridTextColumn (WPF, not in Mono): a grid column showing its bound value as
// text.
namespace System.Windows.Controls
{
    public class DataGridTextColumn : DataGridBoundColumn
    {
    }
}
