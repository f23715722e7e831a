// Stand-in for Fluent.ComboBox: a ribbon combo box.
namespace Fluent
{
    public class ComboBox : System.Windows.Controls.ComboBox
    {
    }
}
