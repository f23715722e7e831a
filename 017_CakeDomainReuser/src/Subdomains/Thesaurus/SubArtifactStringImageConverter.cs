using System;
using System.Windows.Data;
using Oslc.Km.Parsers;
using KnowledgeManager.PL.DataModel;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
	/// <summary>
	/// Because a binding shold be used to Oslc,HasContent or subArtifacType
	/// this converter va to indicate the HasContent value as string
	/// </summary>
	public class SubArtifactStringImageConverter : IValueConverter
	{
		/// <summary>
		///	 In a SubArtifact, depending on the KmSubArtifactType or the Artifact if it has content,
		/// the type of the model is determined, and then the image.
		/// </summary>
		#region Properties

		private string ModelImage = @"/knowledgeManager;component/New Images/SubArtifactModel.ico";
		private string ImageImage = @"/knowledgeManager;component/New Images/SubArtifactImage.ico";
		private string MetapropertyImage = @"/knowledgeManager;component/New Images/Metaproperties.ico";
		private string ModelAndMetapropertyImage = @"/knowledgeManager;component/New Images/Meta_SubModel_16.png";
        private string ImageAndMetapropertyImage = @"/knowledgeManager;component/New Images/Meta_SubImage_16.png";
        private string artifactHasContentImage = @"/knowledgeManager;component/New Images/Artifact_16x16.ico";

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Only model, artifact and image types get an icon; undefined, none and
			// metaproperty-only give null.
			switch ((int)value)
			{
				case (int)KmSubArtifactType.Undefined:
					return null;

				case (int)KmSubArtifactType.Metaproperty:
					return null;

				case (int)KmSubArtifactType.None:
					return null;

				case (int)KmSubArtifactType.Model:
					return ModelImage;

				case (int)KmSubArtifactType.Artifact:
					return artifactHasContentImage;

				// Combined types show the icon of their main part, so ModelAndMetaproperty and
				// ModelAndArtifact share the model icon.
				case (int)KmSubArtifactType.ModelAndMetaproperty:
					return ModelImage;

				case (int)KmSubArtifactType.ModelAndArtifact:
					return ModelImage;
				    
                case (int)KmSubArtifactType.Image:
					return ImageImage;

                // ImageAndMetaproperty shows the artifact icon rather than the image icon.
                case (int)KmSubArtifactType.ImageAndMetaproperty:
                    return artifactHasContentImage;

                default:
					return null;
			}
		}

		/// <summary>
		/// Hands the value back unchanged; the icon binding is never meant to write to the source.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value;
		}
	}

	#endregion
}
