/*
 * Maps the VariabilityModelState of a bound FeatureModelVisualNode to an icon loaded through the
 * ImageCache singleton. It uses the same state-to-path table as KEToImageSourceConverter. Values
 * of other types yield null, and so do states that have no picture.
 */
using Cake.Revamp2.Dal.VariabilityModel.Elements;
using Cake.Utilities;
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Cake.Revamp2.Pl
{
    /// <summary>
    /// Конвертор пиктограммы состояния ЭВМ в VData
    /// </summary>
    public class StateToImageSourceConverter : IValueConverter
    {
        /// <summary>
        /// Преобразователь значения модели в элемент View Data Binding
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BitmapImage resultImage = null;


            if (value != null && value is FeatureModelVisualNode)
            {
                // The assembly name and the relative path below are passed together to identify
                // the image in the cache lookup.
                string assemblyName = "Cake.Revamp2.Pl";
                string picturePath = string.Empty;
                switch ((value as FeatureModelVisualNode).State)
                {
                    case VariabilityModelState.Incorrectly:
                        picturePath = "Images/warning-sign.png";
                        break;
                    case VariabilityModelState.Satisfactory:
                        picturePath = "Images/help-sing.png";
                        break;
                    case VariabilityModelState.Good:
                        picturePath = "Images/splitOr.png";
                        break;
                    case VariabilityModelState.Excellent:
                        picturePath = "Images/splitXor.png";
                        break;
                    // Unknown and any state not listed leave picturePath empty, so no lookup
                    // happens and null is returned.
                    case VariabilityModelState.Unknown:
                    default:
                        break;
                }

                if (!string.IsNullOrWhiteSpace(picturePath))
                {
                    // The image comes back through the ref argument, and resultImage stays null
                    // unless GetImage assigns it.
                    Utilities.ImageCache.GetInstance().GetImage(assemblyName, picturePath, ref resultImage);
                }

            }

            return resultImage;
        }

        /// <summary>
        /// Обратное преобразование
        /// </summary>
        /// <exception cref="System.NotImplementedException">В данной реализации обратного преобразования нет</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // There is no way back from an image to a node, so bindings must be one-way.
            throw new NotImplementedException();
        }
    }
}
