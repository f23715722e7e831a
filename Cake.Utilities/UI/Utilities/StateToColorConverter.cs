using System.Windows.Media;

namespace Cake.Utilities.Utilities
{
    /// <summary>
    /// The colours that mark an element's state in the lists that compare knowledge: new, updated, deleted, or as
    /// loaded from the database.
    /// </summary>
    public static class StateToColorConverter
    {
        public static readonly SolidColorBrush NewCakeElementColor = Frozen(Color.FromRgb(0xC6, 0xEF, 0xCE));

        public static readonly SolidColorBrush UpdatedCakeElementColor = Frozen(Color.FromRgb(0xFF, 0xEB, 0x9C));

        public static readonly SolidColorBrush DeletedCakeElementColor = Frozen(Color.FromRgb(0xFF, 0xC7, 0xCE));

        public static readonly SolidColorBrush DbLoadedCakeElementColor = Frozen(Color.FromRgb(0xF0, 0xF0, 0xF0));

        private static SolidColorBrush Frozen(Color color)
        {
            SolidColorBrush brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }
    }
}
