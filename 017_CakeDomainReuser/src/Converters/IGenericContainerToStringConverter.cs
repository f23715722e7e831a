/*
 * Produces the display text for a token-editor value, which may be a Term, a SemanticItem, a
 * SlotRestrictionSetup, a GenericContainer or a plain string. Null or any other type yields null
 * rather than an empty string. Conversion back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Cake.Engine;
using Cake.DomainReuser.BLL;

using KnowledgeManager.PL.TokenEditorComboBox;

namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter to obtain the string-based information to be shown according to he input item (TERM or SEMANTIC).
    /// </summary>
    class IGenericContainerToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = null;

            if (value != null)
            {
                // These are independent ifs, not else-ifs. For an object that satisfies several of
                // the checks, the last match sets the text, so the GenericContainer and string
                // checks come after the specific element types.
                if (value is Term)
                {
                    Term term = (Term)value;
                    // The term's normalised name comes first and its tag description second,
                    // separated by " - ".
                    result = string.Format("{0} - {1}", term.GetFormattedNormalizedName(), term.TermTagDescriptionFormat);
                    // With Program.Zaldatix set, the term's language is appended, for example
                    // "name - tag - language".
                    if (Program.Zaldatix)
                    {
                        result = string.Format("{0} - {1}", result, term.Language.WordLanguage);
                    }
                }
                if (value is SemanticItem)
                {
                    SemanticItem semanticItem = (SemanticItem)value;
                    result = semanticItem.NameFormat;
                }
                if (value is SlotRestrictionSetup)
                {
                    SlotRestrictionSetup slotRestrictionSetup = (SlotRestrictionSetup)value;
                    result = slotRestrictionSetup.GenericContainerAsText();
                }

                if (value is GenericContainer)
                {
                    // For a container, the text is whatever its ToString returns.
                    result = value.ToString();
                }

                if (value is String)
                {
                    result = (string)value;
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
