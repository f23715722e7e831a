/*
 * Yields Visible for a KE only when the language named in values[0] is not the KE engine's pivot
 * language and the KE's term has no translation KE in it, so the element shows where a translation
 * is missing. Any other shape of input, an empty language value or a pivot-language request gives
 * Collapsed. GetWorkingLanguageName is also the language resolver used by the two name-translation
 * converters.
 */
using Cake.Engine;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// Este conversor recibe como parámetros el idioma de trabajo y el concepto a convertir y devuelve en función 
    /// de si tiene o no traducción al idioma habilitándolo o deshabilitándolo visualmente
    /// </summary>
    internal class TermNameTranslationVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility result = Visibility.Visible;
            string workingLanguageName = string.Empty;
            object workingLanguage = string.Empty;
            Language termLanguage = null;
            KE parentKeAsked = null;
            KE ke = null;

            // Exactly two values are required, with values[1] of exact type KE; anything else
            // collapses.
            if (values != null && values.Count() == 2 && values[1] != null && values[1].GetType() == typeof(KE))
            {
                parentKeAsked = (KE)values[1];
                if (values != null && values.Count() == 2)
                {
                    if (values[0]?.ToString().Length > 0)
                    {
                        workingLanguage = values[0];

                        GetWorkingLanguageName(workingLanguage, ref workingLanguageName, ref termLanguage, parentKeAsked);

                        if (parentKeAsked != null && workingLanguage != null)
                        {
                            if (termLanguage != parentKeAsked.Engine.PivotLanguage)
                            {
                                ke = parentKeAsked.Term?.GetTranslationKE(termLanguage);
                                if (ke != null)
                                {
                                    // A translation exists, so the element is hidden.
                                    result = Visibility.Collapsed;
                                }
                            }
                            else
                                result = Visibility.Collapsed;
                        }
                        else
                            result = Visibility.Collapsed;
                    }
                    else
                        result = Visibility.Collapsed;
                }
                else
                    result = Visibility.Collapsed;
            }
            else
            {
                result = Visibility.Collapsed;
            }

            return result;
        }

        /// <summary>
        /// Leaves both ref arguments untouched when the language value is null or renders empty, or
        /// when no KE is given, so callers keep their defaults. Otherwise the name is looked up
        /// first with LanguageFromWordLanguage and, if that yields null, with LanguageFromName.
        /// </summary>
        internal static void GetWorkingLanguageName(object workingLanguage, ref string workingLanguageName, ref Language termLanguage, KE ke)
        {
            if (workingLanguage != null)
            {
                if (workingLanguage?.ToString().Length > 0)
                {
                    if (ke != null)
                    {
                        workingLanguageName = workingLanguage?.ToString();
                        if (!String.IsNullOrEmpty(workingLanguageName))
                        {
                            termLanguage = ke.Engine.LanguageFromWordLanguage(workingLanguageName, true);
                            if (termLanguage == null)
                            {
                                termLanguage = ke.Engine.LanguageFromName(workingLanguageName, true);
                            }
                        }
                    }
                }
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is not supported.
            throw new NotSupportedException();
        }
    }
}
