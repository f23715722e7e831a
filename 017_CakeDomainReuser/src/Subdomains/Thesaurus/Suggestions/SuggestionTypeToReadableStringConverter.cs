/*
 * Turns a suggestion type that arrives as a boxed byte into its localized display name from
 * Resources, for use in data bindings. Null, values of any other type and byte values that match
 * no case below all give an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Cake.DomainReuser.Properties;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    /// <summary>
    /// Gets a readable and displayable type value for suggestions
    /// </summary>
    public class SuggestionTypeToReadableStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts a suggestion type to a string with its readable value. Used for User Control
        /// </summary>
        /// <param name="value">
        /// Suggestion type value to be parsed
        /// </param>
        /// <returns>
        /// The readable string value
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returned unchanged for null, for non-byte values and for types that have no case
            // below.
            string result = string.Empty;

            // Only a boxed byte gets past this check. A boxed SuggestionType or int fails the byte
            // test and yields the empty string.
            if (value != null && value is byte)
            {
                byte originalValue = (byte)value;
                SuggestionType sType;
                // The byte is turned into its decimal text and parsed. A numeric string parses
                // even when no enum member has that value, so success here does not mean the type
                // is known.
                if (Enum.TryParse<SuggestionType>(originalValue.ToString(), out sType))
                {
                    // There is no default case, so an undefined value falls through and leaves the
                    // result empty.
                    switch (sType)
                    {
                        case SuggestionType.Term:
                            result = Resources.SUGGESTION_TYPE_Term;
                            break;
                        case SuggestionType.Relationship:
                            result = Resources.SUGGESTION_TYPE_Relationship;
                            break;
                        case SuggestionType.Pattern:
                            result = Resources.SUGGESTION_TYPE_Pattern;
                            break;
                        case SuggestionType.SpecialSentence:
                            result = Resources.SUGGESTION_TYPE_SpecialSentence;
                            break;
                        case SuggestionType.LessonsLearned:
                            result = Resources.SUGGESTION_TYPE_LessonsLearned;
                            break;
                        case SuggestionType.RequirementQuality:
                            result = Resources.SUGGESTION_TYPE_RequirementQuality;
                            break;
                        case SuggestionType.IndividualMetric:
                            result = Resources.SUGGESTION_TYPE_IndividualMetric;
                            break;
                        case SuggestionType.ManualQualityAssessment:
                            result = Resources.SUGGESTION_TYPE_ManualQualityAssessment;
                            break;
                        case SuggestionType.QualityFunctionConfigurationChange:
                            result = Resources.SUGGESTION_TYPE_QualityFunctionConfigurationChange;
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// One way converter; returns false if it is called
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A binding that writes back to its source gets false rather than a SuggestionType.
            return false;
        }
    }
}
