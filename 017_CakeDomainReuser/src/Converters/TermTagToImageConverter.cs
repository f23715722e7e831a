/*
 * Chooses the icon for a Term_Tag. Native tags use an image from the application assembly;
 * non-native ones use an image from the assembly named by
 * SemanticItemToImageConverter.KnowledgeManagerReference. Convert accepts only values whose
 * runtime type is exactly Term_Tag and returns null otherwise. The static helpers are also used by
 * SlotToImageConverter. Images are requested from ImageCache on each call, without a cache of
 * their own.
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
    /// Converter to convert Term_Tag to Image (document)
    /// </summary>
    public class TermTagToImageConverter : IValueConverter
    {
        #region IValueConverter Members

        private const string TermTagImage_NoNative_ImageSource = "/New images/TermTagGreen.ico";
        private const string TermTagImage_Native_ImageSource = "/images/Flat/TermTag_Native.ico";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BitmapImage result = null;

            // Exact type match: derived types and null give a null image.
            if (value != null && value.GetType() == typeof(Term_Tag))
            {
                Term_Tag termTagAsTermTag = (Term_Tag)value;

                result = GetImageFromTermTag(termTagAsTermTag);
            }

            return result;

        }

        public static BitmapImage GetImageFromTermTag(Term_Tag termTag)
        {
            BitmapImage result = null;

            if (termTag != null)
            {
                if (termTag.IsNative)
                {
                    ImageCache.GetInstance().GetImage(Program.AssemblyName, TermTagImage_Native_ImageSource, out result);
                }
                else
                {
                    ImageCache.GetInstance().GetImage(SemanticItemToImageConverter.KnowledgeManagerReference, TermTagImage_NoNative_ImageSource, out result);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the non-native image for callers that have no tag to pass.
        /// </summary>
        public static BitmapImage GetDefaultImage()
        {
            BitmapImage result = null;

            ImageCache.GetInstance().GetImage(SemanticItemToImageConverter.KnowledgeManagerReference, TermTagImage_NoNative_ImageSource, out result);

            return result;
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }
}
