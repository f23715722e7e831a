/*
 * Turns a value whose text parses as a Boolean into a foreground brush, gray for true and black
 * for false, anything unparseable or null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts
{
    public class ColorIndexToForegroundColorConverter : IValueConverter
    {
        private static Brush ContentByRef = Brushes.Gray;
        private static Brush RealContent = Brushes.Black;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var returnValue = RealContent;
            bool byRef;
            // Parses value.ToString(), so both a bool and strings like "True" or "false" work; for
            // example, "yes" fails to parse and keeps the black default.
            if (value != null && bool.TryParse(value.ToString(), out byRef))
            {
                if (byRef)
                {
                    returnValue = ContentByRef;
                }
                else
                {
                    returnValue = RealContent;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the brush unchanged rather than a bool, so a two-way binding would write a Brush
        /// back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
