// Stand-in for System.Windows.Controls.RowDefinition (WPF, not in Mono): a grid row and its height.
namespace System.Windows.Controls
{
    public class RowDefinition
    {
        public GridLength Height { get; set; }
    }
}
