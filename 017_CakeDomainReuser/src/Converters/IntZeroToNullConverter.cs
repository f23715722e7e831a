/*
 * Shows zero as empty: the value's text is parsed as an int, and null input, zero or text that
 * doesn't parse all give null, while any other number is returned as is. Converting back always
 * gives null.
 */
using System;
using System.Windows.Data;

namespace Cake.DomainReuser.Converters
{
    public class IntZeroToNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int? returnedValue = null;

            if (value != null)
            {
                int intValue = 0;

                // On failure TryParse leaves intValue at 0, so "abc" or "3.5" give null just as
                // "0" does, while "12" gives 12.
                int.TryParse(value.ToString(), out intValue);

                if (intValue != 0)
                {
                    returnedValue = intValue;
                }
            }

            return returnedValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Nothing is written back; the source always receives null.
            object returnedValue = null;

            return returnedValue;
        }
    }
}
