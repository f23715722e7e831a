/*
 * Turns a connection-type number into a display string for WPF bindings. Convert maps 0 to the
 * project-connection text and any other number to the simple-connection text. The conversion runs
 * one way only.
 */
using System;
using System.Windows.Data;
using Cake.Engine;
using Microsoft.VisualBasic.CompilerServices;
using Garravik.RmsConnectionManager.My.Resources;

namespace Garravik.RmsConnectionManager;

public class ConnectionTypeToStringConverter : IValueConverter
{
    // Methods

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) 
    {
        // Empty string is the fallback. It is returned for a null value, for a target type other
        // than string or object, and for values that are neither the enum nor an int. For example,
        // the string "0" gives an empty result.
        var result = string.Empty;
        if ((targetType == typeof(string) | targetType == typeof(object)) && value != null)
        {
            int? projectManagerID = new int?();
            // The enum is cast to its integer. The int check below then covers plain numeric
            // bindings.
            if (value is RequirementManagementSystem)
            {
                projectManagerID = (int)value;
            }

            if (value is int)
            {
                projectManagerID = Conversions.ToInteger(value);
            }

            if (projectManagerID.HasValue)
            {
                bool? isProjectConnection;
                if (!projectManagerID.HasValue)
                {
                    isProjectConnection = new bool?();
                }
                else
                {
                    // The value 0 marks a project connection. For example, 0 shows
                    // ProjectConnectionType, while 3 or -1 shows SimpleConnectionType.
                    isProjectConnection = new bool?(projectManagerID.GetValueOrDefault() == 0);
                }

                if (isProjectConnection.GetValueOrDefault())
                {
                    result = RmsRepositoryUserControlWPFResources.ProjectConnectionType;
                }
                else
                {
                    result = RmsRepositoryUserControlWPFResources.SimpleConnectionType;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Returning Binding.DoNothing tells WPF to leave the source untouched when the target changes.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) 
    {
        return Binding.DoNothing;
    }
}
