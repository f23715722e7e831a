/*
 * Builds the label for a slot in the pattern-slot link view. A slot restricted to a pattern shows
 * that pattern's formatted description plus a subpattern note, while any other slot shows its own
 * formatted string; any token text is then appended. Plain strings pass through unchanged, and any
 * other value, including null, yields an empty string.
 */
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Utilities;
using System;
using System.Windows.Data;

namespace Cake.DomainReuser.InverseIndexer.PL.Converters
{
    public class SlotToSlotNameForPatternSlotLinkConverter:IValueConverter
    {
        /// <summary>
        /// Appends the token text in brackets: for example, name X and token t give "X - (t)".
        /// </summary>
        const string NameFormat = "{0} - ({1})";
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string name = string.Empty;
            if (value != null && value is Pattern_SLOT)
            {
                Pattern_SLOT slot = (Pattern_SLOT)value;
                if (slot.PatternRestriction != null)
                {
                    string auxDescription = null;
                    // The application-wide Mode setting picks the wording: Domain mode fills the
                    // Subpattern resource with InferenceRule, and every other mode fills it with
                    // Boilerplate.
                    if (Cake.DomainReuser.Properties.Settings.Default.Mode == Cake.Engine.Enums.Mode.Domain)
                    {
                        auxDescription = string.Format(StringFormatter.GetInstance(), Resources.Subpattern, Resources.InferenceRule);
                    }
                    else
                    {
                        auxDescription = string.Format(StringFormatter.GetInstance(), Resources.Subpattern, Resources.Boilerplate);
                    }

                    name = string.Format(Cake.DomainReuser.Properties.Resources.StringFormatSelectSlot_1,
                                slot.PatternRestriction.Description.GetFormattedPattern(),
                                auxDescription);
                }
                else
                {
                    name = slot.GetFormattedString();
                }

                // This runs after both branches above, so restricted and unrestricted slots alike
                // get the token suffix.
                if (!string.IsNullOrWhiteSpace(slot.Token_Text))
                {
                    name = string.Format(NameFormat, name, slot.Token_Text);
                }
            }
            else if (value != null && value is string)
            {
                name = (string)value;
            }
            return name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
