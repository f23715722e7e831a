/*
 * Shows a group element only for a bound KE whose related RSHP carries one of the two SubKind
 * codes that KEToGroupTemplate maps to the XOR and OR templates, and collapses it otherwise.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Cake.Engine;

namespace Cake.Revamp2.Pl
{
    public class KEToOrGroupVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Преобразователь значения модели в элемент View Data Binding
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Collapsed is kept for a null or non-KE value, a KE without an owning artifact, or an
            // artifact with no matching RSHP or SubKind.
            Visibility result = Visibility.Collapsed;

            if (value != null && value is KE)
            {
                KE paintingKe = value as KE;
                Artifact artifact = paintingKe?.RSHP?.Artifact;
                if (artifact != null)
                {
                    // The RSHP is looked up the same way as in the other KE converters, so
                    // visibility agrees with the template and icon chosen for the same KE.
                    var rshp = artifact.RSHPs.FirstOrDefault(x => x.KEs.FirstOrDefault(ke => ke.Term == paintingKe.Term && ke.Concept_order == 2) != null);

                    if (rshp?.SubKind != null)
                    {
                        switch (rshp.SubKind.JC)
                        {
                            case 1100200:
                                result = Visibility.Visible;
                                break;
                            case 1100250:
                                result = Visibility.Visible;
                                break;
                            default:
                                result = Visibility.Collapsed;
                                break;
                        }
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Обратное преобразование
        /// </summary>
        /// <exception cref="System.NotImplementedException">В данной реализации обратного преобразования нет</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack throws, so this converter suits only one-way bindings.
            throw new NotImplementedException();
        }
    }
}
