// Stand-in for Fluent.QuickAccessMenuItem: an entry of the ribbon's quick access menu.
namespace Fluent
{
    public class QuickAccessMenuItem : MenuItem
    {
    }
}
