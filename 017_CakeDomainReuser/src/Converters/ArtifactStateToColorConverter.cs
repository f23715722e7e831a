/*
 * Turns a pair of binding values, a data-grid view model and an artifact code, into a WPF brush
 * painted with the colour of that artifact's state. The artifact is looked up through the model's
 * engine. If any input is missing or of the wrong type, or no artifact matches the code, the brush
 * stays transparent. Conversion back is not supported.
 */
using System;
using System.Linq;
using System.Windows.Data;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Converters
{
    public class ArtifactStateToColorConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Drawing.Color color = System.Drawing.Color.Transparent;

            // Types are compared exactly with GetType, so a subclass of the view model fails the
            // check and leaves the colour transparent, as does a boxed number of another type such
            // as a long.
            if (values != null && values.Count() >= 2 &&
                values[0] != null && values[1] != null &&
                typeof(Documents.IndexedArtifacts.Artifacts.ArtifactsDataGridViewModel) == values[0].GetType()
                && typeof(int) == values[1].GetType())
            {
                int codigoArtifact = (int)values[1];
                Documents.IndexedArtifacts.Artifacts.ArtifactsDataGridViewModel model = (Documents.IndexedArtifacts.Artifacts.ArtifactsDataGridViewModel)values[0];

                if (model != null)
                {
                    Cake.Engine.Artifact artifact = model.DataStore.Engine.ArtifactFromCode(codigoArtifact);
                    if (artifact != null)
                    {
                        // Cogemos el color del ArtifactState
                        color = artifact.State.GetColorFromState();
                    }
                }
            }

            // A new brush is built on every call by copying the A, R, G and B channels of the
            // System.Drawing colour into a System.Windows.Media colour; the transparent default
            // keeps its alpha of 0.
            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
