using System;
using System.Globalization;
using System.Windows.Data;
using Cake.Engine.Enums;

namespace Cake.DomainReuser
{
    /// <summary>
    /// Shows a row's state code (an element state number) as the state's name.
    /// </summary>
    public class StateOfRowConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            return ((CAKEElementState)System.Convert.ToInt32(value, culture)).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)(CAKEElementState)Enum.Parse(typeof(CAKEElementState), value as string ?? string.Empty, true);
        }
    }
}
