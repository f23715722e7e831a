/*
 * Turns an Artifact into the connection label shown through a one-way WPF binding. A connection
 * name read from the artifact's Comments is used first; otherwise the engine's connection string
 * is formatted, and a null binding value shows the NotFound resource text.
 */
using Cake.DomainReuser.BLL.InverseIndexer;
using Cake.DomainReuser.InverseIndexer.PL.TransformationTab;
using Cake.Engine;
using Cake.Indexer.PatternsTree;
using System;
using System.Windows.Data;

namespace Cake.DomainReuser.InverseIndexer.PL.Converters
{
    public class ConnectionXMLConverterNameConnection : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string artifactName = string.Empty;

            if (value != null)
            {
                // The cast throws InvalidCastException for any value that is not an Artifact, so
                // the binding must supply Artifact instances.
                Artifact Artifact = (Artifact)value;

                if (!string.IsNullOrWhiteSpace(Artifact.Comments))
                {
                    artifactName = InverseIndexerStaticFunctions.GetConnectionName(Artifact.Comments);
                }
                else if (Artifact != null && Artifact.Engine != null)
                {
                    artifactName = InverseIndexerStaticFunctions.GetConnectionStringFormated(Artifact.Engine);
                }
            }
            else
            {
                artifactName = TransformationResources.NotFound;
            }

            return artifactName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
