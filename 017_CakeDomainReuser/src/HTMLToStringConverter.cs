/*
 * A WPF binding converter. Convert shows HTML as plain text and ConvertBack turns plain text back
 * into HTML through string extension methods. A null or non-string value becomes null in both
 * directions.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Itenso.Rtf.Converter.Html;

namespace Cake.DomainReuser
{
    /// <summary>
    /// Shows an HTML text (the central repository's comments) as plain text.
    /// </summary>
    public class HTMLToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string html = value as string;
            return html == null ? null : html.GetPlainTextFromHTML();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            return text == null ? null : text.GetHTMLFromPlainText();
        }
    }
}
