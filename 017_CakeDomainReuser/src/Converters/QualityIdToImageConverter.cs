/*
 * Maps a numeric quality id to the pack URI path of its star image in the knowledgeManager
 * assembly. The id is read as an int directly or parsed from the value's text. Ids -1 and 1 to 6
 * map to the listed paths, while 0, a failed parse and any other number give null. Any exception
 * is swallowed and the result as it stood is returned. Since result starts as an empty string, a
 * null value, whose ToString throws before the switch runs, returns an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter to convert a quality id to the path of its image
    /// </summary>
    public class QualityIdToImageConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = string.Empty;
            int id = 0;
            try
            {
                if (value is int)
                {
                    id = (int)value;
                }
                else
                {
                    // A failed parse leaves id at 0, so non-numeric text lands on the null case.
                    // For example, the string "4" parses to 4 and selects the Manual_3 image.
                    int.TryParse(value.ToString(), out id);
                }
                switch (id)
                {
                    // The numbering runs in reverse: 6, 5 and 4 select Manual_1, Manual_2 and
                    // Manual_3. Likewise, 3, 2 and 1 select the plain images 1, 2 and 3.
                    case 0:
                        result = null;
                        break;
                    case -1:
                        result = "/knowledgeManager;component/images/AutomaticQualitySuggestion.png";
                        break;
                    case 6:
                        result = "/knowledgeManager;component/images/Plain_QualityStars_Manual_1_60x19.png";
                        break;
                    case 5:
                        result = "/knowledgeManager;component/images/Plain_QualityStars_Manual_2_60x19.png";
                        break;
                    case 4:
                        result = "/knowledgeManager;component/images/Plain_QualityStars_Manual_3_60x19.png";
                        break;
                    case 3:
                        result = "/knowledgeManager;component/images/Plain_QualityStars_1_60x19.png";
                        break;
                    case 2:
                        result = "/knowledgeManager;component/images/Plain_QualityStars_2_60x19.png";
                        break;
                    case 1:
                        result = "/knowledgeManager;component/images/Plain_QualityStars_3_60x19.png";
                        break;
                    default:
                        result = null;
                        break;
                }
            }
            catch (Exception ex)
            {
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
