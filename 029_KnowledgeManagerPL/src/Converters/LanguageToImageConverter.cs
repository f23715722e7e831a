using Cake.Engine;
using Cake.Utilities;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace KnowledgeManager.PL.Converters
{
  /// <summary>
  /// Converter for transforming a Language in its image representation
  /// </summary>
  public class LanguageToImageConverter : IValueConverter
  {
    #region Constants

    /// <summary>
    /// The language image no native image source
    /// </summary>
    private const string LanguageImage_NoNative_ImageSource = "/images/Flat/Languages.ico";

    /// <summary>
    /// The language image native image source
    /// </summary>
    private const string LanguageImage_Native_ImageSource = "/images/Flat/Language_Native.ico";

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
      // Exact type comparison: a subclass of Language does not match and yields null.
      if (value != null && value.GetType() == typeof(Language))
      {
        icon = GetImageFromLanguage((Language)value);
      }
      return icon;
    }

    /// <summary>
    /// Gets the image from language.
    /// </summary>
    /// <param name="language">The language.</param>
    /// <returns>BitmapImage.</returns>
    public static BitmapImage GetImageFromLanguage(Language language)
    {
      //Define styles to select
      BitmapImage icon = null;
      // A null language gives a null image rather than a default.
      if (language != null)
      {
        if (language.IsNative)
        {
          // Images come from the Cake.Utilities assembly through the shared ImageCache, which
          // fills icon by ref.
          ImageCache.GetInstance().GetImage("Cake.Utilities", LanguageImage_Native_ImageSource, ref icon);
        }
        else
        {
          ImageCache.GetInstance().GetImage("Cake.Utilities", LanguageImage_NoNative_ImageSource, ref icon);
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
      // Always the non-native icon, so it can stand in when no language object is available.
      BitmapImage icon = null;
      //Define styles to select
      ImageCache.GetInstance().GetImage("Cake.Utilities", LanguageImage_NoNative_ImageSource, ref icon);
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
