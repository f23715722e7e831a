// Stand-in for Fluent.DropDownButton: a ribbon button that opens the menu items it holds.
namespace Fluent
{
    public class DropDownButton : System.Windows.Controls.MenuItem
    {
        public object LargeIcon { get; set; }
    }
}
