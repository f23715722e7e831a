namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    using System;
    using System.Windows.Data;
    using System.Globalization;

    using Cake.DomainReuser.Properties;
    using Cake.Engine;
    using Cake.Engine.Enums;

    /// <summary>
    /// Corrects the text displayed in XAML depending on the type of suggestion selected
    /// </summary>
    public class SuggestionTypeToHeaderConverter : IValueConverter
    {
        /// <summary>
        /// Converts the given SuggestionType value to a displayable header using the corresponding string
        /// on DatagridResources.resx resource file
        /// </summary>
        /// <param name="value">
        /// A SuggestionType value
        /// </param>
        /// <returns>
        /// A string with the associated name to the given value
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = string.Empty;

            // A null or non-SuggestionType value gives an empty header.
            if (value != null && value is SuggestionType)
            {
                switch ((SuggestionType)value)
                {
                    // These types can be edited, so the menu item offers Edit.
                    case SuggestionType.Term:
                    case SuggestionType.Relationship:
                    case SuggestionType.Pattern:
                    case SuggestionType.LessonsLearned:
                    case SuggestionType.IndividualMetric:
                    case SuggestionType.SpecialSentence:
                        result = DatagridResources.EditSuggestionMenuItem;
                        break;

                    // Quality-related suggestions can only be viewed, so they get the View
                    // wording.
                    case SuggestionType.RequirementQuality:
                    case SuggestionType.ManualQualityAssessment:
                    case SuggestionType.QualityFunctionConfigurationChange:
                        result = DatagridResources.ViewSuggestionMenuItem;
                        break;
                    // A SuggestionType value not listed above keeps the empty header, so a new
                    // enum member shows no text until it is added here.
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// One way converter. It is not called in XAML, so it returns false in case it´s called
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
}
