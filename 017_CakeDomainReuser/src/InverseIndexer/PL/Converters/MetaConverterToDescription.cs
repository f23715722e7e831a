/*
 * One-way converter that shows an Artifact's description. After loading the artifact's contents if
 * needed, it looks up metadata by the Description tag and returns the text of the first match, or
 * an empty string.
 */
using Cake.Engine;
using System;
using System.Linq;
using System.Windows.Data;

namespace Cake.DomainReuser.InverseIndexer.PL.Converters
{
    public class MetaConverterToDescription: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string description = string.Empty;
            if (value != null)
            {
                Artifact artifact = (Artifact)value;

                if (artifact != null)
                {
                    if (!artifact.IsLoaded)
                    {
                        artifact.LoadContentsForSimpleArtifacts();
                    }

                    if (artifact.MetaDatas != null && artifact.MetaDatas.Count > 0)
                    {
                        // The null-conditional operator turns a null lookup result into a null
                        // meta, so a missing tag falls through to the empty default; when several
                        // Description entries exist, only the first is used.
                        Meta meta = artifact.get_MetaDatasByTag("Description")?.FirstOrDefault();

                        if (meta != null)
                        {
                            description = meta.ValueAsString;
                        }
                    }
                }
            }
            return description;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
