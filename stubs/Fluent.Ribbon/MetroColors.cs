// Stand-in for Fluent.MetroColors: the resource key of the ribbon's theme colour.
namespace Fluent
{
    public static class MetroColors
    {
        public static readonly string ThemeColorKey = "Fluent.MetroColors.ThemeColor";
    }
}
