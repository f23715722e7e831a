/*
 * Picks the icon for a bound KE in two steps: the SubKind code of the related RSHP is first mapped
 * to a VariabilityModelState, and that state is then mapped to an image path by the same table
 * StateToImageSourceConverter uses. The image is fetched through the ImageCache singleton. Null is
 * returned when the value is not a KE or has no owning artifact.
 */
using Cake.Engine;
using Cake.Revamp2.Dal.VariabilityModel.Elements;
using Cake.Utilities;
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Cake.Revamp2.Pl
{
    /// <summary>
    /// Конвертор пиктограммы из КЭ
    /// </summary>
    public class KEToImageSourceConverter : IValueConverter
    {
        /// <summary>
        /// Преобразователь значения модели в элемент View Data Binding
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BitmapImage resultImage = null;
            string picturePath = string.Empty;

            if (value != null && value is KE)
            {
                KE paintingKe = value as KE;
                Artifact artifact = paintingKe?.RSHP?.Artifact;

                if (artifact != null)
                {
                    // Starts at Incorrectly, so an artifact with no matching RSHP or no SubKind
                    // still gets the warning icon rather than no icon.
                    VariabilityModelState state = VariabilityModelState.Incorrectly;
                    // Same lookup as the other KE converters: the first RSHP holding a KE with
                    // this Term at Concept_order 2.
                    var rshp = artifact.RSHPs.FirstOrDefault(x => x.KEs.FirstOrDefault(ke => ke.Term == paintingKe.Term && ke.Concept_order == 2) != null);

                    if (rshp?.SubKind != null)
                    {
                        // Example: code 1100350 gives Satisfactory and so Images/help-sing.png,
                        // while a code not listed here falls to Incorrectly.
                        switch (rshp.SubKind.JC)
                        {
                            case 1100200:
                                state = VariabilityModelState.Excellent;
                                break;
                            case 1100250:
                                state = VariabilityModelState.Good;
                                break;
                            case 1100350:
                                state = VariabilityModelState.Satisfactory;
                                break;
                            default:
                                state = VariabilityModelState.Incorrectly;
                                break;
                        }
                    }

                    // Each state that can be set above has a case here, so picturePath is never
                    // empty once an artifact was found.
                    switch (state)
                    {
                        case VariabilityModelState.Excellent:
                            picturePath = "Images/splitXor.png";
                            break;
                        case VariabilityModelState.Good:
                            picturePath = "Images/splitOr.png";
                            break;
                        case VariabilityModelState.Satisfactory:
                            picturePath = "Images/help-sing.png";
                            break;
                        case VariabilityModelState.Incorrectly:
                            picturePath = "Images/warning-sign.png";
                            break;
                    }
                }

                // picturePath stays empty only when no artifact was reached, which skips the image
                // lookup and returns null.
                if (!string.IsNullOrWhiteSpace(picturePath))
                {
                    Utilities.ImageCache.GetInstance().GetImage("Cake.Revamp2.Pl", picturePath, ref resultImage);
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
            throw new NotImplementedException();
        }
    }
}
