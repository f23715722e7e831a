/*
 * Turns a requirement management system value from a WPF binding into display text. A nonzero int
 * or RequirementManagementSystem becomes the enum's ToString text. Zero, an int that fails
 * conversion, or any other input type gives the localized no-credentials resource string.
 * ConvertBack never pushes a value back to the source.
 */
namespace Garravik.RmsConnectionManager
{
    using System;
    using System.Windows.Data;
    using global::Cake.Engine;

    public class IntegerRmsToStringConverter : IValueConverter
    {
        // ************************************************************************
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Default text, kept unless a nonzero system is recognised below.
            string retval = My.Resources.GarravikConnectionWindowResources.NoRMSCredentials;

            RequirementManagementSystem? modelType = null;
            if (value is int)
            {
                // Zero means no system, so the default text stays.
                if ((int)value == 0)
                {
                    modelType = null;
                }
                else
                {
                    try
                    {
                        // Enum casts accept undefined numbers, so an int such as 99 with no
                        // matching member still gets through, and ToString then gives "99".
                        modelType = (RequirementManagementSystem)Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(value);
                    }
                    catch (Exception ex)
                    {
                        modelType = null;
                    }
                }
            }
            else if (value is RequirementManagementSystem)
            {
                if ((int)value == 0)
                {
                    modelType = null;
                }
                else
                {
                    modelType = (RequirementManagementSystem)value;
                }
            }

            if ((modelType != null))
            {
                // For a defined member this is the member's name, not a localized title.
                retval = ((RequirementManagementSystem?)modelType).ToString();
            }

            return retval;
        }
        
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing makes the binding leave the source property untouched, so the
            // binding works one way only.
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
