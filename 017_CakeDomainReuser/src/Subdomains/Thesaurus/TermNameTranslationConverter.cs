/*
 * Multi-binding converter that returns the list of KEs to show under a parent, as seen in a
 * requested language. values[0] is the bound list, values[1] is the language given by name and
 * values[2] is the optional parent KE. The language is resolved through
 * TermNameTranslationVisibilityConverter.GetWorkingLanguageName. GetParentKEAndProcessList may
 * first extend the list with the children of the parent's pivot-language form, chosen by the
 * parameter code, and when it does the list is returned as is. Otherwise, for a language that is
 * neither pivot nor working, each KE is swapped for its translation where one exists.
 */
using Cake.Engine;
using KnowledgeManager.PL.Thesaurus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// Esta conversión funciona cuando mandamos dos parametros uno es el getSortedList y otro el ke , en el caso que el KE sea del mismo
    /// idioma que el area de trabajo recupera su getSortedList en caso contrario deveulve el getSortedList del KE en el idioma correpsondiente.
    /// </summary>
    internal class TermNameTranslationConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<KE> result = null;
            string workingLanguageName = string.Empty;
            object workingLanguage = string.Empty;
            Language termLanguage = null;
            KE parentKe = null;
            bool isProcessed = false;

            if (values != null)
            {
                workingLanguage = values[1];
                // kes is the very List<KE> from values[0] when it has that exact type, so entries
                // appended later also land in the bound list.
                List<KE> kes = InicializarListaKEs(values, ref parentKe);

                TermNameTranslationVisibilityConverter.GetWorkingLanguageName(workingLanguage, ref workingLanguageName, ref termLanguage, parentKe);

                GetParentKEAndProcessList(values, parameter, termLanguage, ref isProcessed, kes);

                // termLanguage is only set when a parent KE was found, so parentKe.Engine is
                // reached only with a parent. For the pivot or working language, or when the list
                // was already processed, kes is returned untranslated.
                if (kes != null && termLanguage != null && termLanguage != parentKe.Engine.PivotLanguage && termLanguage != parentKe.Engine.WorkingLanguage && !isProcessed)
                {
                    result = new List<KE>();
                    TraduccirKes(result, termLanguage, kes);
                }
                else
                {
                    result = kes;
                }
            }

            return result;
        }

        private static void TraduccirKes(List<KE> result, Language termLanguage, List<KE> kes)
        {
            foreach (var item in kes)
            {
                // Example: kes [a, b], where a has translation a2 in termLanguage and b has none,
                // yields [a2, b]. Null items, or items without a Term, are kept as they are.
                KE rela = item?.Term?.GetTranslationKE(termLanguage);
                if (rela != null)
                {
                    result.Add(rela);
                }
                else
                {
                    result.Add(item);
                }
            }
        }

        private static List<KE> InicializarListaKEs(object[] values, ref KE parentKe)
        {
            List<KE> result;
            // Because the type check is exact, any other collection type in values[0] is ignored
            // and a new empty list is used.
            if (values[0] != null && values[0].GetType() == typeof(List<KE>))
            {
                result = (List<KE>)values[0];
            }
            else
            {
                result = new List<KE>();
            }

            // parentKe stays null unless a third value of exact type KE is present.
            if (values != null && values.Count() > 2 && values[2] != null && values[2].GetType() == typeof(KE))
            {
                parentKe = (KE)values[2];
            }

            return result;
        }

        /// <summary>
        /// Obtiene las sortedlist por parámetro de los ke hija del term de su idioma de trabajo y los agrega en la lista resultado evitando la repetición de los mismos
        /// </summary>
        /// <param name="values"></param>
        /// <param name="parameter"></param>
        /// <param name="termLanguage"></param>
        /// <param name="isProcessed"></param>
        /// <param name="kes"></param>
        private static void GetParentKEAndProcessList(object[] values, object parameter, Language termLanguage, ref bool isProcessed, List<KE> kes)
        {
            KE parentKeAsked = null;
            if (termLanguage != null && values != null && values.Count() > 2 && values[2] != null && values[2].GetType() == typeof(KE))
            {
                parentKeAsked = (KE)values[2];
                // Runs only when the parent's term is in the requested language, compared by
                // InternalCode. The children are then taken from the parent's pivot-language
                // translation.
                if (parentKeAsked != null && parentKeAsked?.Term?.Language.InternalCode == termLanguage.InternalCode)
                {
                    KE parentKe = parentKeAsked.Term.GetTranslationKE(parentKeAsked.Engine.PivotLanguage);
                    if (parentKe != null)
                    {
                        List<KE> terms = null;

                        Int32 code;
                        // Codes 1 to 5 pick one of the pivot parent's children lists. An
                        // unparseable value or any other code leaves terms null, and nothing is
                        // added.
                        if (Int32.TryParse(parameter?.ToString(), out code))
                        {
                            switch (code)
                            {
                                case 1:
                                    terms = parentKe.HierarchyChildrenTerms;
                                    break;
                                case 2:
                                    terms = parentKe.HierarchyChildrenTerms_OrderByClassificationCodeAndName;
                                    break;
                                case 3:
                                    terms = parentKe.CompositionChildrenTerms;
                                    break;
                                case 4:
                                    terms = parentKe.AssymetricalChildrenTerms;
                                    break;
                                case 5:
                                    terms = parentKe.AssymetricalChildrenTerms_OrderByClassificationCodeAndName;
                                    break;
                            }
                        }

                        // Example: kes holds 2 entries and the pivot parent has 5 children, so
                        // each child is added as its translation in termLanguage, or as itself if
                        // it has none, skipping any already present. When terms has no more
                        // entries than kes, the list is left alone and isProcessed stays false.
                        if (terms != null && kes != null && terms.Count > kes.Count)
                        {
                            KE ke = null;
                            foreach (var item in terms)
                            {
                                ke = item?.Term.GetTranslationKE(termLanguage);
                                if (ke != null)
                                {
                                    if (!kes.Contains(ke))
                                    {
                                        kes.Add(ke);
                                    }
                                }
                                else
                                {
                                    if (!kes.Contains(item))
                                    {
                                        kes.Add(item);
                                    }
                                }
                            }

                            // Marks the list as complete so that Convert does not translate it
                            // again.
                            isProcessed = true;
                        }
                    }
                }
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: converting back is rejected.
            throw new NotSupportedException();
        }
    }
}
