using System;
using System.Windows.Data;
using System.Globalization;
using KnowledgeManager.PL.Base;
using Cake.SpecialSentenceManager.UI;
using Cake.DomainReuser.Properties;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    /// <summary>
    /// Converts the special sentence id of row to its corresponding name
    /// </summary>
    public class SuggestionSpecialSentenceNameConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts the special sentence id of row to its corresponding name
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {

            // Stays null when fewer than two values arrive, the second is not an int, or the type
            // table is not loaded, so the cell shows nothing in those cases.
            string result = null;
            if (values != null && values.Length >= 2 && values[1] is int)
            {
                SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable specialSentenceTypeDataTable = null;

                specialSentenceTypeDataTable = StringConstants.SpecialSentencesTypes;

                // The second bound value is known to be a boxed int here. The first value
                // is not read.
                int specialSentenceId = (int)values[1];
                if (specialSentenceTypeDataTable != null)
                {
                    SpecialSentencesGUIDataSet.SpecialSentenceTypeRow specialSentenceTypeRow = specialSentenceTypeDataTable.FindByTypeId(specialSentenceId);
                    if (specialSentenceTypeRow != null)
                    {
                        result = specialSentenceTypeRow.Name;
                    }
                    else
                    {
                        // An id with no matching type row shows the "none" text instead of a blank
                        // cell.
                        result = DatagridResources.SpecialSentenceTypeColumnNone;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Not implemented because it's done the converter in only one way
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
