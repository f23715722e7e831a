// Stand-in for Fluent.SplitButton: a ribbon button that also opens a menu, and may stay checked.
namespace Fluent
{
    public class SplitButton : DropDownButton
    {
    }
}
