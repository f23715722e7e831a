/*
 * Maps an import status to a small icon. Convert accepts the status as a byte, as the enum itself,
 * or as any value whose text parses as a byte, and defaults to NoAction when none of these apply.
 * Each of the four known states loads its image from the shared ImageCache and keeps it in a
 * static field, so later calls on any instance reuse the same BitmapImage. An unknown status gives
 * null, and ConvertBack returns null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Globalization;
using Cake.Utilities;

namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter to convert import state to an Image
    /// </summary>
    public class ImportStateToImageConverter : IValueConverter
    {
        #region IValueConverter Members
        /// <summary>
        /// Per-status image caches shared by all instances. Each field stays null until the first
        /// conversion that needs that image.
        /// </summary>
        private static BitmapImage noActionImage;
        private static BitmapImage addedAsNewImage;
        private static BitmapImage overwrittenImage; 
        private static BitmapImage translationOKImage;

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BitmapImage result = null;

            // Default used when value is null or cannot be read as a byte, so such values show the
            // NoAction image.
            ImportStatusEnum id = ImportStatusEnum.NoAction;

            if (value != null)
            {
                if (value is byte)
                {
                    id = (ImportStatusEnum)((byte)value);
                }
                else if (value is ImportStatusEnum)
                {
                    id = (ImportStatusEnum)value;
                }
                else
                {
                    byte valueAsByte;
                    // Covers boxed ints, strings and other types through their text. For example,
                    // the string "1" parses to byte 1 and is cast to the enum, while "300" or
                    // "abc" fail to parse and keep NoAction.
                    if (byte.TryParse(value.ToString(), out valueAsByte))
                    {
                        id = (ImportStatusEnum)valueAsByte;
                    }
                }
            }

            if (id == ImportStatusEnum.NoAction)
            {
                // The out parameter fills the static field only while it is still null. If
                // GetImage leaves the field null, the lookup is repeated on the next call.
                if (ImportStateToImageConverter.noActionImage == null)
                {
                    ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/wrong.ico", out ImportStateToImageConverter.noActionImage);
                }

                result = ImportStateToImageConverter.noActionImage;

            }
            else if (id == ImportStatusEnum.CreatedAsNew)
            {
                if (ImportStateToImageConverter.addedAsNewImage == null)
                {
                    ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/add.png", out ImportStateToImageConverter.addedAsNewImage);
                }

                result = ImportStateToImageConverter.addedAsNewImage;

            }
            else if (id == ImportStatusEnum.Overwriten)
            {
                if (ImportStateToImageConverter.overwrittenImage == null)
                {
                    ImageCache.GetInstance().GetImage("Cake.Utilities", "Resources/edit-2-32.ico", out ImportStateToImageConverter.overwrittenImage);
                }

                result = ImportStateToImageConverter.overwrittenImage;

            }
            else if (id == ImportStatusEnum.TranslationOK)
            {
                if (ImportStateToImageConverter.translationOKImage == null)
                {
                    // Unlike the other three states, this image comes from the running
                    // application's assembly rather than from Cake.Utilities.
                    ImageCache.GetInstance().GetImage(Program.AssemblyName, "images/apply.png", out ImportStateToImageConverter.translationOKImage);
                }

                result = ImportStateToImageConverter.translationOKImage;
            }
            else
            {
                result = null;
            }

            return result;

        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
