// Cake.Utilities: the tooltip the program's WPF views show for an element.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Cake.Utilities.Utilities
{
    /// <summary>
    /// Turns a value into a tooltip with its text: an element (a pattern, a term...) shows its text, a list
    /// one line per entry. Null, or a value without text, gives no tooltip. One-way only.
    /// </summary>
    public class TooltipConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetToolTipFromText(GetText(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A tooltip holding the text, wrapped; null for null or blank text.
        /// </summary>
        public static ToolTip GetToolTipFromText(string text)
        {
            ToolTip toolTip = null;
            if (!string.IsNullOrWhiteSpace(text))
            {
                toolTip = new ToolTip();
                toolTip.Content = new TextBlock() { Text = text, TextWrapping = TextWrapping.Wrap, MaxWidth = 400 };
            }
            return toolTip;
        }

        private static string GetText(object value)
        {
            string text = null;
            if (value is string)
            {
                text = (string)value;
            }
            else if (value is IEnumerable)
            {
                List<string> lines = new List<string>();
                foreach (object item in (IEnumerable)value)
                {
                    if (item != null)
                    {
                        lines.Add(item.ToString());
                    }
                }
                text = string.Join(Environment.NewLine, lines.ToArray());
            }
            else if (value != null)
            {
                text = value.ToString();
            }
            return text;
        }
    }
}
