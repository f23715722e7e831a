/*
 * Turns a project connection status, given as the enum or as an int, into its name for display
 * through a WPF binding; the binding only works one way.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Garravik.RmsConnectionManager
{
    public class ProjectConnectionStatusToStringConverter : IValueConverter
    {
        public ProjectConnectionStatusToStringConverter() : base()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other input, null included, keeps this zero value.
            Quarinor.Dal.QualityProjectDataSet.ProjectConnectionStatus connectionStatus = default;
            if (value is int || value is Quarinor.Dal.QualityProjectDataSet.ProjectConnectionStatus)
            {
                // An int with no matching member prints as its number.
                connectionStatus = (Quarinor.Dal.QualityProjectDataSet.ProjectConnectionStatus)Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(value);
            }
            return connectionStatus.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Edits on the target never reach the source.
            return Binding.DoNothing;
        }
    }
}
