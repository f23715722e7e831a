/*
 * Builds a group caption for a bound KE by formatting the template from KEToGroupTemplate with the
 * SubKindGroupId of the same RSHP the other KE converters look up.
 */
using Cake.Engine;
using System;
using System.Linq;
using System.Windows.Data;

namespace Cake.Revamp2.Pl
{
    public class KEToOrGroupValueConverter : IValueConverter
    {
        /// <summary>
        /// Преобразователь значения модели в элемент View Data Binding
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;
            // The template is fetched for any value, because KEToGroupTemplate returns the plain
            // group template even when the value is not a KE.
            string nameTemplate = new KEToGroupTemplate().Convert(value, targetType, parameter, culture) as string;


            if (value != null && value is KE)
            {
                KE paintingKe = value as KE;
                Artifact artifact = paintingKe?.RSHP?.Artifact;
                if (artifact != null)
                {
                    var rshp = artifact.RSHPs.FirstOrDefault(x => x.KEs.FirstOrDefault(ke => ke.Term == paintingKe.Term && ke.Concept_order == 2) != null);
                    var groupId = rshp?.SubKindGroupId;

                    if (groupId.HasValue)
                        result = groupId.Value.ToString();
                }

            }

            // Example: group id 4 gives "4", which replaces the {0} placeholder if the template
            // has one. Without an id the result is an empty string, not the bare template. With an
            // empty template the bare id is returned.
            if (!string.IsNullOrWhiteSpace(result) && !string.IsNullOrWhiteSpace(nameTemplate))
                result = string.Format(nameTemplate, result);

            return result;
        }

        /// <summary>
        /// Обратное преобразование
        /// </summary>
        /// <exception cref="System.NotImplementedException">В данной реализации обратного преобразования нет</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
