using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Cake.Utilities
{
    /// <summary>
    /// Hides what is bound to a true value (the thesaurus ribbon's close button of a read-only ribbon): true is Collapsed, false Visible.
    /// </summary>
    public class BoolInvisConverter : IValueConverter
    {
        public static readonly BoolInvisConverter Instance = new BoolInvisConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
