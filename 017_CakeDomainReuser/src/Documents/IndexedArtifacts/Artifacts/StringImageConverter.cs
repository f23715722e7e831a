/*
 * Maps an integer type code to a pack URI string for an icon, falling back to the term icon for
 * null, unparseable or unlisted codes.
 */
using System;
using System.Windows.Data;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts
{
    public class StringImageConverter : IValueConverter
    {
        /// <summary>
        /// Constant pack URIs that resolve to icons inside an application assembly; the strings are
        /// returned as they are, not loaded as images here.
        /// </summary>
        private const string RelationshipTypeImageUri = @"pack://application:,,,/knowledgeManager;component/New Images/RelationshipType.ico";
        private const string KeAsTermImageUri = @"pack://application:,,,/knowledgeManager;component/New Images/Term.ico";
        private const string KeAsSubArtifactImageUri = @"pack://application:,,,/knowledgeManager;component/New Images/Artifacts.ico";
        private const string PropertyImageUri = @"pack://application:,,,/knowledgeManager;component/New Images/Metaproperties.ico";

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var returnValue = KeAsTermImageUri;
            int SIMU_TYPE;
            // Parses value.ToString(), so an int or a numeric string such as "3" both work; "abc"
            // or null keep the term icon.
            if (value != null && Int32.TryParse(value.ToString(), out SIMU_TYPE))
            {
                // Codes 1 and 2 give the same icon, and any code outside 0 to 3, such as 7, falls
                // to default and keeps the term icon.
                switch (SIMU_TYPE)
                {
                    case 0:
                        returnValue = RelationshipTypeImageUri;
                        break;
                    case 1:
                        returnValue = KeAsTermImageUri;
                        break;
                    case 2:
                        returnValue = KeAsTermImageUri;
                        break;
                    case 3:
                        returnValue = PropertyImageUri;
                        break;
                    default:
                        break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Hands the URI string back unchanged; it does not map it back to a code.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
