using System;
using System.Globalization;
using System.Windows.Data;
using Cake.Engine;

namespace Cake.DomainReuser.Domain.Terminology.DevExpressV18
{
    /// <summary>
    /// Shows a term by its name as the grid formats it; no term shows nothing.
    /// </summary>
    public class TermToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Term term = value as Term;
            return term != null ? term.NormalizedNameFormat : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
