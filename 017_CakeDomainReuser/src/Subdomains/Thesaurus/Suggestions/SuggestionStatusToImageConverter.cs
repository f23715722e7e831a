/*
 * Maps a SuggestionStatus value to an image path string for WPF bindings. A null value, a value
 * that is not a SuggestionStatus, or a status with no case here all get the default icon path.
 */
using System;
using System.Windows.Data;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    public class SuggestionStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {

            // This default stays in place when no case below assigns a path, so Convert always
            // returns a string.
            var imagePath = "/knowledgeManager;component/images/Concept7.ICO";
            // A boxed value of any other type skips the switch and keeps the default.
            if (value != null && value is SuggestionStatus)
            {
                var suggestionStatus = (SuggestionStatus)value;
                // Statuses other than these three fall through with the default path.
                switch (suggestionStatus)
                {
                    case SuggestionStatus.OPEN:
                        imagePath = "/knowledgeManager;component/New Images/Suggestion_Suggested_16x16.png";
                        break;
                    case SuggestionStatus.APPROVED:
                        imagePath = "/knowledgeManager;component/New Images/Suggestion_Approved_16x16.png";
                        break;
                    case SuggestionStatus.REJECTED:
                        imagePath = "/knowledgeManager;component/New Images/Suggestion_Rejected_48x48.png";
                        break;
                }
            }
            return imagePath;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            return false;
        }
    }
}
