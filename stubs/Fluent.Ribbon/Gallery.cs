// Stand-in for Fluent.Gallery: a list of choices shown in a ribbon menu.
using System.Windows.Controls;

namespace Fluent
{
    public class Gallery : ListBox
    {
    }
}
