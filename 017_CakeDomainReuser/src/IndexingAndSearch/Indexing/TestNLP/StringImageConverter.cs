/*
 * Turns a node-kind value into a pack URI string naming its icon, for use as a WPF binding
 * converter. The value is read as an integer through its string form: 1 gives the pattern image, 2
 * the term image, and any other integer the yellow sphere.
 */
namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    using System;
    using System.Windows.Data;
    using System.Globalization;

    public class StringImageConverter : IValueConverter
    {
        /// <summary>
        /// Pack URIs into the knowledgeManager assembly's resources; the strings are returned as
        /// they are, not loaded as images here.
        /// </summary>
        private const string TermImageUrl = "pack://application:,,,/knowledgeManager;component/New Images/Term.ico";
        private const string PatternImageUrl = "pack://application:,,,/knowledgeManager;component/New Images/Pattern24.png";
        private const string YellowSphereImageUrl = "pack://application:,,,/knowledgeManager;component/IndexingAndSearch/Indexing/TestNLP/Resources/yellow_sphere_16.png";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string ret = null;
            if (value != null)
            {
                int intValue = -1;
                // Parsing ToString accepts both boxed ints and numeric strings; null or
                // non-numeric input returns null, so no image is shown.
                if (int.TryParse(value.ToString(), out intValue))
                {
                    switch (intValue)
                    {
                        case 1:
                            {
                                ret = PatternImageUrl;
                                break;
                            }
                        case 2:
                            {
                                ret = TermImageUrl;
                                break;
                            }
                        default:
                            {
                                ret = YellowSphereImageUrl;
                                break;
                            }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the value unchanged; nothing maps a URI back to a number.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
