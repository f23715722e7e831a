// Stand-in for System.Windows.Controls.RowDefinitionCollection (WPF, not in Mono): the rows of a grid, in order.
namespace System.Windows.Controls
{
    using System.Collections.ObjectModel;

    public class RowDefinitionCollection : Collection<RowDefinition>
    {
    }
}
