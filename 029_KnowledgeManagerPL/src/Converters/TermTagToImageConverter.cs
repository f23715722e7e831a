using Cake.Engine;
using Cake.Utilities;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace KnowledgeManager.PL.Converters
{
  /// <summary>
  /// Converter for transforming a term tag in its image representation
  /// </summary>
  public class TermTagToImageConverter : IValueConverter
  {
    #region Constants

    /// <summary>
    /// The term tag image no native image source
    /// </summary>
    private const string TermTagImage_NoNative_ImageSource = "/images/Flat/TermTagGreen.ico";

    /// <summary>
    /// The term tag image native image source
    /// </summary>
    private const string TermTagImage_Native_ImageSource = "/images/Flat/TermTag_Native.ico";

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
      BitmapImage icon = null;
      // Exact type comparison: only Term_Tag itself matches, subclasses give null.
      if (value != null && value.GetType() == typeof(Term_Tag))
      {
        icon = GetImageFromTermTag((Term_Tag)value);
      }
      return icon;
    }

    /// <summary>
    /// Gets the image from term tag.
    /// </summary>
    /// <param name="termTag">The term tag.</param>
    /// <returns>BitmapImage.</returns>
    public static BitmapImage GetImageFromTermTag(Term_Tag termTag)
    {
      //Define styles to select
      BitmapImage icon = null;
      // A null tag gives a null image rather than a default.
      if (termTag != null)
      {
        // Native tags get their own icon; every other tag gets the green tag icon.
        if (termTag.IsNative)
        {
          // Icons are read from the Cake.Utilities assembly through the shared ImageCache.
          ImageCache.GetInstance().GetImage("Cake.Utilities", TermTagImage_Native_ImageSource, ref icon);
        }
        else
        {
          ImageCache.GetInstance().GetImage("Cake.Utilities", TermTagImage_NoNative_ImageSource, ref icon);
        }
      }
      return icon;
    }

    /// <summary>
    /// Gets the default image.
    /// </summary>
    /// <returns>BitmapImage.</returns>
    public static BitmapImage GetDefaultImage()
    {
      // Always the non-native icon, usable as a placeholder when no tag is available.
      BitmapImage icon = null;
      //Define styles to select
      ImageCache.GetInstance().GetImage("Cake.Utilities", TermTagImage_NoNative_ImageSource, ref icon);
      return icon;
    }

    /// <summary>
    /// Not implemented
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns>Binding.DoNothing</returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Binding.DoNothing leaves the bound source untouched on the way back.
      return Binding.DoNothing;
    }

    #endregion
  }
}
