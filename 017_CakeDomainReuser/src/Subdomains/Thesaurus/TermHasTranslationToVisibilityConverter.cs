/*
 * Turns a bound Term into Visible only when its engine's working language differs from the pivot
 * language and the term has a translation term in that working language. Any other input, null
 * included, gives Collapsed.
 */
using Cake.Engine;
using System;
using System.Windows;
using System.Windows.Data;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// El concepto tiene traducción a otro idioma?
    /// En caso afirmativo lo muestra
    /// </summary>
    /// 
    internal class TermHasTranslationToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility result = Visibility.Collapsed;
            if (value != null)
            {
                // Because the type comparison is exact, an instance of a subclass of Term is not
                // treated as a Term and collapses.
                if (value.GetType() == typeof(Term))
                {
                    Term term = (Term)value;

                    if (term != null && term.Engine.WorkingLanguage != term.Engine.PivotLanguage)
                    {
                        Term kehasTranslation = term.GetTranslationTerm(term.Engine.WorkingLanguage);
                        if (kehasTranslation != null)
                        {
                            result = Visibility.Visible;
                        }
                    }
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is passed back unchanged.
            return value;
        }
    }
}
