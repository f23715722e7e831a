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
  internal class TextColorBackgroundConverter : IValueConverter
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
        if (realValue != null)
        {
          //In case of string change format
          if (realValue is string)
          {
            result = Brushes.WhiteSmoke;
          }

          //In case of the token element be a GenericContainer
          if (realValue is GenericContainer)
          {
            // A container gets the neutral colour unless its CakeElement is a Term or a
            // SemanticItem.
            result = Brushes.WhiteSmoke;
            var GCElement = ((GenericContainer)realValue).CakeElement;
            //In case of a term
            if (GCElement != null)
            {
              if (GCElement is Term)
              {
                // BrushConverter parses the hex string on every call, so each row gets a new
                // brush.
                result = (SolidColorBrush)new BrushConverter().ConvertFrom("#fcedc8");
              }
              //In case of a SemanticItem
              if (GCElement is SemanticItem)
              {
                result = (SolidColorBrush)new BrushConverter().ConvertFrom("#ccd8ff");
              }
            }
          }

          //In case of the token element be a SlotRestrictionSetup
          if (realValue is SlotRestrictionSetup)
          {
            // Restriction setups use a colour of their own, separate from containers.
            result = (SolidColorBrush)new BrushConverter().ConvertFrom("#e4fee7");
          }
        }
      }
      // Null when the edit value is null or of an unmatched type, leaving the control's default
      // background.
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
