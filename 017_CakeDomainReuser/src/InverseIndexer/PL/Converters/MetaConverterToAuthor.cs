/*
 * One-way converter that shows an Artifact's author. It loads the artifact's contents when needed,
 * then returns the value of the first metadata entry tagged Author, or an empty string when there
 * is no such entry or the input is null.
 */
using Cake.Engine;
using System;
using System.Windows.Data;

namespace Cake.DomainReuser.InverseIndexer.PL.Converters
{
    public class MetaConverterToAuthor: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string author = string.Empty;
            if (value != null)
            {
                Artifact artifact = (Artifact)value;

                // Loading changes the bound artifact itself, and it has to happen before MetaDatas
                // is read so that the list is filled.
                if (!artifact.IsLoaded)
                {
                    artifact.LoadContentsForSimpleArtifacts();
                }

                if (artifact.MetaDatas != null && artifact.MetaDatas.Count > 0)
                {
                    foreach (Meta meta in artifact.MetaDatas)
                    {
                        // string.Compare with two arguments is case-sensitive and culture-aware,
                        // so a tag of "author" does not match.
                        if (string.Compare(meta.Tag.ToString(), "Author") == 0)
                        {
                            author = meta.Value.ToString();
                            break;
                        }
                    }
                }
            }
            return author;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
