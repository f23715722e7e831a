// Stand-in for Fluent.MenuItem: a ribbon menu entry with a description line.
namespace Fluent
{
    public class MenuItem : System.Windows.Controls.MenuItem
    {
        public string Description { get; set; }
    }
}
