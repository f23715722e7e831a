using Cake.Engine;
using System;
using System.Linq;
using System.Windows.Data;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// Esta conversión del KEelement solo funciona cuando recibe como parámetros el nombre del idioma de trabajo y el KE,
    /// en caso de que el KE pertenezca al mismo idioma del workingLanguage devuelve el nameUnformatted correspondiente 
    /// y en caso de que no pertenezca al mismo idioma recpera el KETranslation nameUnfomatted
    /// </summary>
    internal class TermNameTranslationSimpleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = null;
            string workingLanguageName = string.Empty;
            object workingLanguage = string.Empty;
            Language termLanguage = null;
            KE parentKeAsked = null;
            KE ke = null;

            // Expects exactly two values with values[1] an exact KE; otherwise it returns null.
            if (values != null && values.Count() == 2 && values[1] != null && values[1].GetType() == typeof(KE))
            {
                parentKeAsked = (KE)values[1];
                // The KE's own formatted name is the fallback whenever no translation applies.
                result = parentKeAsked?.NameFormat;
                if (values != null && values.Count() == 2)
                {
                    if (values[0]?.ToString().Length > 0)
                    {
                        workingLanguage = values[0];

                        TermNameTranslationVisibilityConverter.GetWorkingLanguageName(workingLanguage, ref workingLanguageName, ref termLanguage, parentKeAsked);

                        if (parentKeAsked != null)
                        {
                            // Compares the raw bound object with a Language by reference, so a
                            // string name never equals the pivot.
                            if (workingLanguage != parentKeAsked.Engine.PivotLanguage)
                            {
                                ke = parentKeAsked.Term?.GetTranslationKE(termLanguage);
                                if (ke != null)
                                {
                                    result = ke?.NameFormat;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
