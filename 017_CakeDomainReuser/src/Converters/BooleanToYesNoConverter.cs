/*
 * When Program.Imola is set, Convert swaps any non-null value for a fixed "Yes"/"No" list, and
 * ConvertBack turns the chosen text back into a bool. Otherwise both directions pass the value
 * through, with ConvertBack casting it to bool.
 */
using System;
using System.Windows.Data;

namespace Cake.DomainReuser.Converters
{
    internal class BooleanToYesNoConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object returnedValue = value;

            if ((value != null) && Program.Imola)
            {
                // The same two-item list is built on each call, whatever the bound value is.
                return new System.Collections.Generic.List<string> { "Yes", "No" };
            }

            return returnedValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool returnedValue = false;

            if (value != null)
            {
                if (Program.Imola)
                {
                    // The comparison ignores case, so "YES" or "Yes" give true; any other text,
                    // including "No", gives false.
                    if (String.Compare("yes", value.ToString(), true) == 0)
                    {
                        returnedValue = true;
                    }
                }
                else
                {
                    // This cast needs a boxed bool; a value of another type throws
                    // InvalidCastException.
                    returnedValue = (bool)value;
                }
            }


            return returnedValue;

        }
    }
}
