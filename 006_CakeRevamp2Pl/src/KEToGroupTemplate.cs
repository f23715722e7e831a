/*
 * Turns a bound KE into the name template for its group. It walks from the KE through its RSHP to
 * the owning Artifact. There it finds the first RSHP that holds a KE with the same Term at
 * Concept_order 2, and picks a resource string by that RSHP's SubKind.JC code. Any failed step
 * along the way leaves the plain group template.
 */
using Cake.Engine;
using System;
using System.Linq;
using System.Windows.Data;

namespace Cake.Revamp2.Pl
{
    /// <summary>
    /// Конвертор шаблона названия группы из КЭ
    /// </summary>
    public class KEToGroupTemplate : IValueConverter
    {
        /// <summary>
        /// Преобразователь значения модели в элемент View Data Binding
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = Properties.Resources.Group;

            if (value != null && value is KE)
            {
                KE paintingKe = value as KE;
                Artifact artifact = paintingKe?.RSHP?.Artifact;

                if (artifact != null)
                {
                    // Only the first matching RSHP in the artifact's order counts, so a later RSHP
                    // with a different SubKind is ignored.
                    var rshp = artifact.RSHPs.FirstOrDefault(x => x.KEs.FirstOrDefault(ke => ke.Term == paintingKe.Term && ke.Concept_order == 2) != null);

                    if (rshp?.SubKind != null)
                    {
                        // Codes 1100200 and 1100250 pick the XOR and OR templates, and any other
                        // code keeps the plain one.
                        switch (rshp.SubKind.JC)
                        {
                            case 1100200:
                                result = Properties.Resources.XOR_Group;
                                break;
                            case 1100250:
                                result = Properties.Resources.OR_Group;
                                break;
                            default:
                                result = Properties.Resources.Group;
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
            throw new NotImplementedException();
        }
    }
}
