/*
 * Maps a metaproperty value-type enum to a localised display label taken from the project's
 * resources, and maps a fixed set of English words back to the enum. Convert runs a chain of
 * independent equality checks, so at most one label is chosen, and it returns an empty string for
 * null or an unlisted type. ConvertBack compares against literal English words rather than the
 * resource labels that Convert produces. It falls back to VT_STRING for anything it does not
 * recognise.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Cake.Engine.Enums;

using Cake.DomainReuser.Properties;

namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter to obtain the display name of a basic value type.
    /// </summary>
    class BasicTypeToNameConverter : IValueConverter
    {
        #region IValueConverter Members

        // From METAPROPERTIESIndexValueType
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Stays empty when value is null or matches none of the checks below.
            string result = string.Empty;

            if (value != null)
            {
                // The value is unboxed directly to the enum, so the binding is expected to supply
                // a METAPROPERTIESIndexValueType.
                METAPROPERTIESIndexValueType metaType = (METAPROPERTIESIndexValueType)value;

                // These are separate ifs rather than else-ifs, but an enum value equals only one
                // member, so only one branch assigns result.
                if (metaType == METAPROPERTIESIndexValueType.VT_STRING)
                {
                    result = DomainReuser.Properties.Resources.ValueTypeString;
                }

                if (metaType == METAPROPERTIESIndexValueType.VT_NUMBER)
                {
                    result = DomainReuser.Properties.Resources.Number;
                }

                if (metaType == METAPROPERTIESIndexValueType.VT_DATE)
                {
                    result = DomainReuser.Properties.Resources.Date;
                }

                if (metaType == METAPROPERTIESIndexValueType.VT_BOOL)
                {
                    // Program.Zaldatix switches the boolean label between the yes/no text and the
                    // boolean text.
                    if (Program.Zaldatix)
                        result = DomainReuser.Properties.Resources.ValueTypeYesNo;
                    else
                        result = DomainReuser.Properties.Resources.ValueTypeBoolean;
                }

                if (metaType == METAPROPERTIESIndexValueType.VT_TERM)
                {
                    result = DomainReuser.Properties.Resources.ValueTypeTerm;
                }

                if (metaType == METAPROPERTIESIndexValueType.VT_CLUSTER)
                {
                    result = DomainReuser.Properties.Resources.Cluster;
                }

                if (metaType == METAPROPERTIESIndexValueType.VT_SLOT)
                {
                    result = DomainReuser.Properties.Resources.Slot;
                }

                if (metaType == METAPROPERTIESIndexValueType.VT_NONE)
                {
                    result = DomainReuser.Properties.Resources.ValueTypeNoValue;
                }

                // This is the last check, so it takes effect after all the checks above.
                if (metaType == METAPROPERTIESIndexValueType.VT_RELATIONSHIP)
                {
                    result = DomainReuser.Properties.Resources.RelationshipTypeText;
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // VT_STRING is both the starting value and the fallback. Null input, or any text
            // outside the six listed words such as "Cluster", ends up as VT_STRING.
            METAPROPERTIESIndexValueType result = METAPROPERTIESIndexValueType.VT_STRING;

            if (value != null)
            {
                string valueAsString = value.ToString();

                // Equals compares the original object with each literal, so only a string that
                // matches exactly, case included, is recognised. For example, "Slot" gives
                // VT_SLOT, while "slot" falls back to VT_STRING.
                if (value.Equals("String"))
                {
                    result = METAPROPERTIESIndexValueType.VT_STRING;
                }
                if (value.Equals("Number"))
                {
                    result = METAPROPERTIESIndexValueType.VT_NUMBER;
                }
                if (value.Equals("Date"))
                {
                    result = METAPROPERTIESIndexValueType.VT_DATE;
                }
                if (value.Equals("Boolean"))
                {
                    result = METAPROPERTIESIndexValueType.VT_BOOL;
                }
                if (value.Equals("Term"))
                {
                    result = METAPROPERTIESIndexValueType.VT_TERM;
                }
                if (value.Equals("Slot"))
                {
                    result = METAPROPERTIESIndexValueType.VT_SLOT;
                }
            }

            return result;
        }

        #endregion
    }
}
