/*
 * Converts any value, whatever the target type or parameter, to an empty string; like the other
 * converters here, converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Garravik.RmsConnectionManager
{
    public class RowToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
