using Cake.DomainReuser.BLL;
using Cake.Engine;
using System;
using System.Globalization;
using System.Windows.Data;

namespace KnowledgeManager.PL.Converters
{
  /// <summary>
  /// Converter for transforming a objects that may be included in a GenericContainer instance (Cake.Engine.Term and Cake.Engine.SemanticItem)
  /// into its string representation
  /// </summary>
  internal class IGenericContainerToStringConverter : IValueConverter
  {
    #region Public Methods

    /// <summary>
    /// Converters the specified value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Stays null for a null value or any type not matched below, so the binding falls back to
      // its null value.
      string result = null;
      //Check value is object that may be inserted in a Generic Container
      if (value != null)
      {
        //In this case ... the object is a Term ... need to convert it to string
        if (value is Term)
        {
          Term t = (Term) value;
          // A term shows as its formatted normalized name and its tag description, e.g. "name -
          // tag".
          result = $"{t.GetFormattedNormalizedName()} - {t.TermTagDescriptionFormat}";
          // The word language is appended as a third part only when CAKEEngine.IsImola is set.
          if (CAKEEngine.IsImola)
          {
            result = $"{result} - {t.Language.WordLanguage}";
          }
        }

        //In this case ... the object is a SemanticItem ... need to convert it to string
        if (value is SemanticItem)
        {
          result = ((SemanticItem) value).NameFormat;
        }

        //In this case ... the object is a SlotRestrictionSetup ... need to convert it to string
        if (value is SlotRestrictionSetup)
        {
          // Restriction setups supply their own text through GenericContainerAsText.
          result = ((SlotRestrictionSetup) value).GenericContainerAsText();
        }

        //In this case ... the object is a GenericContainer (this may include half-filled metaproperties), this is a display for that case
        if (value is TokenEditorComboBox.GenericContainer)
        {
          // These checks are separate ifs, not else-if, so if a value matched more than one type
          // the last match would decide the text.
          result = value.ToString();
        }

        //In this case, the object is a string
        if (value is string)
        {
          result = value.ToString();
        }
      }
      return result;
    }

    /// <summary>
    /// Converts the back.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    /// <exception cref="System.NotImplementedException"></exception>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // One-way converter; only Convert is meant to be used.
      throw new NotImplementedException();
    }

    #endregion
  }
}
