/*
 * A WPF binding converter that turns a bound Cake.Engine.ArtifactType into an icon, chosen by its
 * IsNative flag and fetched from the shared ImageCache. Native types load their icon through the
 * Cake.Utilities reference, and other types load theirs through the running program's assembly
 * name. ConvertBack returns its input unchanged.
 */
using Cake.Engine;
using Cake.Utilities;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cake.DomainReuser.Configuration.Configuration.ArtifactTypes
{
    public class ArtifactTypeImageConverter : IValueConverter
    {
        #region private Consts

        private const string CakeUtilitiesReference = "Cake.Utilities";

        private const string ArtifactType_Native_ImageSource = @"/images/Flat/ArtifactType_Native.ico";

        private static string KnowledgeManagerReference = Program.AssemblyName;

        private const string ArtifactType_NoNative_ImageSource = @"/New images/ArtifactTypes.ico";

        #endregion private Consts

        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This empty bitmap is what the converter returns when value is null or is not exactly
            // an ArtifactType. The check compares exact types, so a subclass instance also gets
            // the empty image. Otherwise GetImage overwrites it through its out parameter.
            var image = new System.Windows.Media.Imaging.BitmapImage();

            if (value != null && (value.GetType() == typeof(Cake.Engine.ArtifactType)))
            {
                Cake.Engine.ArtifactType artifacType = (Cake.Engine.ArtifactType)value;

                if (artifacType.IsNative)
                {
                    ImageCache.GetInstance().GetImage(CakeUtilitiesReference, ArtifactType_Native_ImageSource, out image);
                }
                else
                {
                    ImageCache.GetInstance().GetImage(KnowledgeManagerReference, ArtifactType_NoNative_ImageSource, out image);
                }
            }
            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        #endregion Methods
    }
}
