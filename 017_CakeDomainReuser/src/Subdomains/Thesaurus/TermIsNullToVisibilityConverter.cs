using System;
using System.Windows;
using System.Windows.Data;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// Devuelve Visible cuando el valor no es nulo y Collapsed en caso contrario
    /// </summary> 
    public class TermIsNullToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Any non-null value is Visible, whatever its type.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility result = Visibility.Collapsed;
            if (value != null)
                result = Visibility.Visible;

            return result;
        }

        /// <summary>
        /// Returns the visibility unchanged; it is not turned back into a term.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
