/*
 * Turns a bool flag into the DevExpress grid's new-item row position: true shows the new-item row
 * at the top, and false, null or a non-bool value hides it. Converting back always gives null.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Windows.Data;

namespace Cake.DomainReuser.Converters
{
    public class BooleanToNewAutoRowConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            NewItemRowPosition returnedValue = NewItemRowPosition.None;

            // The type test comes before the cast, so a boxed value of another type yields None
            // instead of throwing.
            if (value != null && value is bool && ((bool)value))
            {
                returnedValue = NewItemRowPosition.Top;
            }


            return returnedValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object returnedValue = null;

            return returnedValue;
        }

    }

}
