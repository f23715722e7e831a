/*
 * Shows a term's translation into a language supplied as the binding parameter. The parameter may
 * be a Language, or an Int32 that the term's engine resolves with LanguageFromJC. The engine then
 * finds the translated term, and its NormalizedNameFormat is returned. A missing value, parameter,
 * language or translation yields an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter to obtain the translation of a term into a given language
    /// </summary>
    class TermToLanguageTranslationConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;

            if (value != null && parameter != null && value is Term)
            {
                Term term = (Term)value;
                Language language = null;

                if (parameter is Language)
                {
                    language = (Language)parameter;
                }
                else if (parameter is Int32)
                {
                    // A number must arrive as a boxed Int32. A numeric string such as "3" matches
                    // neither check, so the language stays null and the result is empty.
                    language = term.Engine.LanguageFromJC((Int32)parameter);
                }

                if (language != null)
                {
                    Term termTranslation = term.Engine.GetTranslationTerm(term, language);
                    if (termTranslation != null)
                    {
                        result = termTranslation.NormalizedNameFormat;
                    }
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
