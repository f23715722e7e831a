using System;
using System.Globalization;
using System.Windows.Data;
using Cake.Engine;
using Cake.Engine.Enums;

namespace KnowledgeManager.PL.Converters
{
  /// <summary>
  /// Converter for transforming a SemanticItem in its string representation
  /// </summary>
  public class SemanticItemToStringConverter : IValueConverter
  {
    #region Static Attributes

    /// <summary>
    /// The instance
    /// </summary>
    public static readonly SemanticItemToStringConverter Instance = Singleton<SemanticItemToStringConverter>.Instance;

    #endregion
    #region Methods

    /// <summary>
    /// Converters the specified value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Starts empty, so clusters, other types and null all display as an empty string.
      String text = string.Empty;
      SemanticItem semType = value as SemanticItem;
      // Exact type comparison, so a subclass of SemanticItem is shown as empty.
      if (value != null && value.GetType() == typeof(SemanticItem))
      {
        // Only hierarchical items have a label; the four texts follow the same symmetrical/native
        // split as the icon converter.
        if (semType != null && semType.Type == SemanticType.Hierarchical)
        {
          if (semType.IsSymmetrical)
          {
            if (semType.IsNative)
            {
              // Labels come from localized resources, so their wording follows the UI culture.
              text = Properties.Resources.Symmetric_RelationshipType_Native;
            }
            else
            {
              text = Properties.Resources.Symmetric_RelationshipType_NoNative;
            }
          }
          else
          {
            if (semType.IsNative)
            {
              text = Properties.Resources.Asymmetric_RelationshipType_Native;
            }
            else
            {
              text = Properties.Resources.Asymmetric_RelationshipType_NoNative;
            }
          }
        }
      }
      return text;
    }

    /// <summary>
    /// Converters the back.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns>Binding.DoNothing.</returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return Binding.DoNothing;
    }

    #endregion
  }
}
