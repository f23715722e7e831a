/*
 * Picks the icon shown for a Language: one image for native languages and another for non-native
 * ones, both loaded through the shared ImageCache from the application assembly. Convert only
 * handles values whose runtime type is exactly Language and returns null otherwise. The static
 * helpers let other code get the same images without a binding. ConvertBack returns
 * Binding.DoNothing, so the source is left unchanged.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Globalization;

using Cake.Engine;
using Cake.Utilities;

namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter to convert Language to an Image
    /// </summary>
    public class LanguageToImageConverter : IValueConverter
    {
        #region IValueConverter Members

        private const string LanguageImage_NoNative_ImageSource = "/images/Flat/Languages.ico";
        private const string LanguageImage_Native_ImageSource = "/images/Flat/Language_Native.ico";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BitmapImage result = null;

            // This is an exact type comparison, so an instance of a class derived from Language is
            // not converted and yields null.
            if (value != null && value.GetType() == typeof(Language))
            {
                Language languageAsLanguage = (Language)value;

                result = GetImageFromLanguage(languageAsLanguage);
            }

            return result;
        }

        public static BitmapImage GetImageFromLanguage(Language language)
        {
            BitmapImage result = null;

            if (language != null)
            {
                if (language.IsNative)
                {
                    ImageCache.GetInstance().GetImage(Program.AssemblyName, LanguageImage_Native_ImageSource, out result);
                }
                else
                {
                    ImageCache.GetInstance().GetImage(Program.AssemblyName, LanguageImage_NoNative_ImageSource, out result);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the non-native image for callers that have no language to pass.
        /// </summary>
        public static BitmapImage GetDefaultImage()
        {
            BitmapImage result = null;

            ImageCache.GetInstance().GetImage(Program.AssemblyName, LanguageImage_NoNative_ImageSource, out result);

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }
}
