/*
 * Maps a SemanticItem to an icon for WPF bindings, choosing among six image paths by item type,
 * symmetry and native flag, and loads the image through the shared ImageCache. Convert checks the
 * binding input and hands it to GetImageFromSemanticItem, which code can also call directly. The
 * two default methods return fixed icons without needing an item. Each lookup names the assembly
 * that holds the image: Cake.Utilities for most icons, the application's own assembly for the
 * non-native cluster icon. ConvertBack leaves the source untouched, so the converter is one-way.
 */
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Cake.DomainReuser.Converters
{
    public class SemanticItemToImageConverter : IValueConverter
    {
        #region Members

        /// <summary>
        /// Shared instance, taken from Singleton&lt;SemanticItemToImageConverter&gt;.Instance when
        /// the class is first initialised.
        /// </summary>
        public static readonly SemanticItemToImageConverter Instance = Singleton<SemanticItemToImageConverter>.Instance;

        /// <summary>
        /// Assembly name used for an image stored in the running application rather than in
        /// Cake.Utilities; only the non-native cluster icon uses it.
        /// </summary>
        internal static string KnowledgeManagerReference = Program.AssemblyName;

        internal const string CakeUtilitiesReference = "Cake.Utilities";

        /// <summary>
        /// Icon paths inside their assemblies. The non-native cluster icon sits in a different
        /// folder and assembly from the rest.
        /// </summary>
        private const string Asymmetric_RelationshipType_NoNative_ImageSource = "/images/Flat/RelationshipType.ico";

        private const string Asymmetric_RelationshipType_Native_ImageSource = "/images/Flat/RelationshipType_Native.ico";

        private const string Symmetric_RelationshipType_NoNative_ImageSource = "/images/Flat/RelationshipType_Sym.ico";

        private const string Symmetric_RelationshipType_Native_ImageSource = "/images/Flat/RelationshipType_Sym_Native.ico";

        private const string ClusterImage_NoNative_ImageSource = "/New Images/SemanticCluster.ico";

        private const string ClusterImage_Native_ImageSource = "/images/Flat/SemanticCluster_Native.ico";

        #endregion

        #region Methods

        #region Convert

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BitmapImage image = null;

            // The type must match SemanticItem exactly, so a subclass instance or any other value
            // yields a null image.
            if ((value != null) &&
                (value.GetType() == typeof(SemanticItem)))
            {
                SemanticItem semanticItem = (SemanticItem)value;

                image = GetImageFromSemanticItem(semanticItem);
            }

            return image;
        }

        public static BitmapImage GetImageFromSemanticItem(SemanticItem semanticItem)
        {
            BitmapImage image = null;

            if (semanticItem != null)
            {
                SemanticType semanticType = semanticItem.Type;

                // Only RelationshipType items get relationship icons; every other semantic type
                // falls through to the cluster icons.
                if (semanticType == SemanticType.RelationshipType)
                {
                    // Example: a symmetrical, non-native relationship type resolves to
                    // RelationshipType_Sym.ico from Cake.Utilities.
                    if (semanticItem.IsSymmetrical)
                    {
                        if (semanticItem.IsNative)
                            ImageCache.GetInstance().GetImage(CakeUtilitiesReference,
                                                              Symmetric_RelationshipType_Native_ImageSource,
                                                              out image);
                        else
                            ImageCache.GetInstance().GetImage(CakeUtilitiesReference,
                                                              Symmetric_RelationshipType_NoNative_ImageSource,
                                                              out image);
                    }
                    else
                    {
                        if (semanticItem.IsNative)
                            ImageCache.GetInstance().GetImage(CakeUtilitiesReference,
                                                              Asymmetric_RelationshipType_Native_ImageSource,
                                                              out image);
                        else
                            ImageCache.GetInstance().GetImage(CakeUtilitiesReference,
                                                              Asymmetric_RelationshipType_NoNative_ImageSource,
                                                              out image);
                    }
                }
                else
                {
                    // A native cluster icon comes from Cake.Utilities, but a non-native one comes
                    // from the application's assembly, so moving either image also means changing
                    // its reference.
                    if (semanticItem.IsNative)
                        ImageCache.GetInstance().GetImage(CakeUtilitiesReference,
                                                          ClusterImage_Native_ImageSource,
                                                          out image);
                    else
                        ImageCache.GetInstance().GetImage(KnowledgeManagerReference,
                                                          ClusterImage_NoNative_ImageSource,
                                                          out image);
                }
            }

            return image;
        }

        /// <summary>
        /// Returns the same image as a non-native cluster item, for callers that have no
        /// SemanticItem.
        /// </summary>
        public static BitmapImage GetDefaultImageForCluster()
        {
            BitmapImage image = null;

            ImageCache.GetInstance().GetImage(KnowledgeManagerReference,
                                              ClusterImage_NoNative_ImageSource,
                                              out image);

            return image;
        }

        /// <summary>
        /// Returns the same image as a non-native, asymmetric relationship type.
        /// </summary>
        public static BitmapImage GetDefaultImageForRelationshipType()
        {
            BitmapImage image = null;

            ImageCache.GetInstance().GetImage(CakeUtilitiesReference,
                                              Asymmetric_RelationshipType_NoNative_ImageSource,
                                              out image);

            return image;
        }

        /// <summary>
        /// Binding.DoNothing tells WPF to leave the source value unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion

        #endregion
    }
}
