/*
 * Supplies a WPF tooltip for a Term by asking the term for its own tooltip, and null for any other
 * value.
 */
using Cake.Engine;
using System;
using System.Windows.Controls;
using System.Windows.Data;
using Cake.Utilities;

namespace Cake.DomainReuser.Converters
{
    public class TooltipTermExtensionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ToolTip toolTip = null;
            Term term = null;

            // The type must match exactly, so a subclass of Term gets no tooltip.
            if ((value != null) && (typeof(Term) == value.GetType()))
                term = value as Term;

            if (term != null)
                toolTip = term.ToolTips(false);
            return toolTip;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns false whatever the input instead of converting back.
            return false;
        }
    }
}
