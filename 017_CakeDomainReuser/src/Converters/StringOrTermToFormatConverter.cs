/*
 * Formats a term or a plain string for display. A Term supplies its NormalizedNameFormat, while a
 * string is passed through the GetFormattedTerm extension. Null or any other type gives an empty
 * string, and ConvertBack returns null.
 */
using System;
using System.Windows.Data;
using Cake.Engine;
using Cake.Utilities;

namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter to obtain the formatted text of a term or a string.
    /// </summary>
    public class StringOrTermToFormatConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;

            if (value != null)
            {
                if (value is Cake.Engine.Term)
                {
                    Term term = (Term)value;
                    result = term.NormalizedNameFormat;
                }
                else if (value is string)
                {
                    result = ((string)value).GetFormattedTerm();
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
