/*
 * Builds the display name of a pattern slot. A slot restricted to a sub-pattern is described by
 * that pattern's formatted description plus a sub-pattern label whose wording depends on the Mode
 * setting. Any other slot uses its own formatted string. If the slot has token text, it is
 * appended in parentheses; non-slot values give an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using Cake.Engine;
using Cake.Utilities;

namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter to obtain the slot name from its Pattern_SLOT.
    /// </summary>
    public class SlotToSlotNameConverter : IValueConverter
    {
        #region IValueConverter Members

        const string NameFormat = "{0} - ({1})";

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = string.Empty;

            if (value != null && value is Pattern_SLOT)
            {
                Pattern_SLOT slotAsSlot = (Pattern_SLOT)value;

                if (slotAsSlot.PatternRestriction != null)
                {
                    string slotType = null;
                    // Mode 0 fills the sub-pattern label with the InferenceRule resource; every
                    // other mode value uses Boilerplate.
                    if(Properties.Settings.Default.Mode == 0)
                    {
                        slotType = string.Format(StringFormatter.GetInstance(), Properties.Resources.Subpattern,
                                                                              Properties.Resources.InferenceRule);

                    }
                    else
                    {
                        slotType = string.Format(StringFormatter.GetInstance(), Properties.Resources.Subpattern,
                                                                              Properties.Resources.Boilerplate);
                    }
                    result = string.Format(Properties.Resources.StringFormatSelectSlot_1, slotAsSlot.PatternRestriction.Description.GetFormattedPattern(), slotType);
                }
                else
                {
                    result = slotAsSlot.GetFormattedString();
                }
                // Applied after either branch. A slot whose formatted name is "X" and whose
                // Token_Text is "abc" becomes "X - (abc)", while blank token text leaves the name
                // unchanged.
                if (!string.IsNullOrWhiteSpace(slotAsSlot.Token_Text))
                {
                    result = string.Format(NameFormat, result, slotAsSlot.Token_Text);
                }
            }

            return result;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
