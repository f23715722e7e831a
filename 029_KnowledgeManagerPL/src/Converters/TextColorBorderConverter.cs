using Cake.DomainReuser.BLL;
using Cake.Engine;
using DevExpress.Xpf.Editors;
using KnowledgeManager.PL.TokenEditorComboBox;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace KnowledgeManager.PL.Converters
{
  /// <summary>
  /// Converter to change the color depending on the element that has to be presented
  /// </summary>
  /// <seealso cref="System.Windows.Data.IValueConverter" />
  internal class TextColorBorderConverter : IValueConverter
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
      Brush result = null;
      if (value != null)
      {
        // The value must be a DevExpress CustomItem; the direct cast throws for any other type.
        object realValue = ((CustomItem)value).EditValue;
        
        if(realValue != null)
        {
          //In case of string change format
          if (realValue is string)
          {
            result = Brushes.LightSlateGray;
          }
        
          //In case of the token element be a GenericContainer
          if (realValue is GenericContainer)
          {
          // A container gets the neutral border unless its CakeElement is a Term or a
          // SemanticItem.
          result = Brushes.LightSlateGray;
          var GCElement = ((GenericContainer)realValue).CakeElement;
          //In case of a term
          if (GCElement != null)
          {
            if (GCElement is Term)
            {
              // Border colours are darker shades of the matching background colours in
              // TextColorBackgroundConverter.
              result = (SolidColorBrush)new BrushConverter().ConvertFrom("#f0b51f");
            }
            //In case of a SemanticItem
            if (GCElement is SemanticItem)
            {
              result = (SolidColorBrush)new BrushConverter().ConvertFrom("#4b78ff");
            }
          }
          }

          //In case of the token element be a SlotRestrictionSetup
          if (realValue is SlotRestrictionSetup)
          {
            // Restriction setups use a colour of their own, separate from containers.
            result = (SolidColorBrush)new BrushConverter().ConvertFrom("#7fef7e");
          }
        }
      }
      // Null when the edit value is null or unmatched, leaving the default border.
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
      throw new NotImplementedException();
    }

    #endregion
  }
}
