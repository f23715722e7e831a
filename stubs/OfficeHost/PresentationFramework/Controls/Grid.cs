// Stand-in for System.Windows.Controls.Grid (WPF, not in Mono): a panel with its rows, each element keeping the row it
// is placed in; nothing is laid out.
namespace System.Windows.Controls
{
    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty = DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), new PropertyMetadata(0));

        public Grid()
        {
            RowDefinitions = new RowDefinitionCollection();
        }

        public RowDefinitionCollection RowDefinitions { get; private set; }

        public static void SetRow(UIElement element, int value)
        {
            element.SetValue(RowProperty, value);
        }
    }
}
