using KnowledgeManager.PL.Base;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace KnowledgeManager.PL.Converters
{
  /// <summary>
  /// To convert from the internal code for a given Pattern to its weight according to the selected PatternGroup
  /// </summary>
  /// <seealso cref="System.Windows.Data.IValueConverter" />
  public class WeightGroupConverter : IValueConverter
  {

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
      // The value must be a boxed int; an unboxing cast throws for null or any other type.
      int internalCode = 0;
      //Get value as an int
      internalCode = (int)value;
      //To save the result
      int result = 0;
      //If there is a PatternGroup Selected
      if (StringConstants.SelectedPatternGroup != null)
      {
        //Get patterns sorted in the list
        var list = StringConstants.SelectedPatternGroup.AllPatterns();
        //test list is not null
        if(list != null)
        {
          //Search in the list for the InternalCode we are looking for
          foreach(var key in list)
          {
            // The first pattern whose InternalCode matches supplies the weight; later entries are
            // ignored.
            if(key.Key.InternalCode == internalCode)
            {
              // The weight is the value paired with the pattern in the selected group.
              result = key.Value;
              // The result stays 0 when no group is selected, the list is null or the code is
              // absent.
              break;
            }
          }
        }
      }
      //Give back this value, may be 0, default value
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
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // This converter is only for return weight for patterns, it shouldn't be called when convert back
      // value is returned without any convertion
      return value;
    }
  }
}
