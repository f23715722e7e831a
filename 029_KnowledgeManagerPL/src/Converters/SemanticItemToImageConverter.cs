using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace KnowledgeManager.PL.Converters
{
  /// <summary>
  /// Converter for transforming a SemanticItem in its image representation
  /// </summary>
  public class SemanticItemToImageConverter : IValueConverter
  {
    #region Static Attributes
    /// <summary>
    /// The instance
    /// </summary>
    public static readonly SemanticItemToImageConverter Instance = Singleton<SemanticItemToImageConverter>.Instance;
    #endregion

    #region Constants
    /// <summary>
    /// Name of the project within this DLL
    /// </summary>
    internal const string CakeUtilitiesReference = "Cake.Utilities";

    /// <summary>
    /// The asymmetric relationship type image no native image source
    /// </summary>
    private const string Asymmetric_RelationshipType_NoNative_ImageSource = "/images/Flat/RelationshipType.ico";

    /// <summary>
    /// The asymmetric relationship type image native image source
    /// </summary>
    private const string Asymmetric_RelationshipType_Native_ImageSource = "/images/Flat/RelationshipType_Native.ico";

    /// <summary>
    /// The symmetric relationship type image no native image source
    /// </summary>
    private const string Symmetric_RelationshipType_NoNative_ImageSource = "/images/Flat/RelationshipType_Sym.ico";

    /// <summary>
    /// The symmetric relationship type image native image source
    /// </summary>
    private const string Symmetric_RelationshipType_Native_ImageSource = "/images/Flat/RelationshipType_Sym_Native.ico";

    /// <summary>
    /// Image source for cluster
    /// </summary>
    private const string ClusterImage_NoNative_ImageSource = "/images/Flat/SemanticCluster.ico";

    /// <summary>
    /// Image source for cluster
    /// </summary>
    private const string ClusterImage_Native_ImageSource = "/images/Flat/SemanticCluster_Native.ico";

    #endregion

    #region Methods

    /// <summary>
    /// Converters the specified value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      BitmapImage icon = null;
      // Exact type comparison: subclasses of SemanticItem are not matched and give null.
      if (value != null && value.GetType() == typeof(SemanticItem))
      {
        icon = GetImageFromSemanticItem((SemanticItem)value);
      }
      return icon;
    }

    /// <summary>
    /// Gets the image from semantic item.
    /// </summary>
    /// <param name="semanticItem">The semantic item.</param>
    /// <returns>BitmapImage.</returns>
    public static BitmapImage GetImageFromSemanticItem(SemanticItem semanticItem)
    {
      //Define styles to select
      BitmapImage icon = null;
      // A null item gives a null image.
      if (semanticItem != null)
      {
        // Only Hierarchical items get relationship-type icons; every other SemanticType falls
        // through to the cluster icons.
        switch (semanticItem.Type)
        {
          case SemanticType.Hierarchical:
            {
              // Hierarchical items pick one of four icons from two flags: symmetrical or not, and
              // native or not.
              if (semanticItem.IsSymmetrical)
              {
                if (semanticItem.IsNative)
                {
                  ImageCache.GetInstance().GetImage(CakeUtilitiesReference, Symmetric_RelationshipType_Native_ImageSource, ref icon);
                }
                else
                {
                  ImageCache.GetInstance().GetImage(CakeUtilitiesReference, Symmetric_RelationshipType_NoNative_ImageSource, ref icon);
                }
              }
              else
              {
                if (semanticItem.IsNative)
                {
                  ImageCache.GetInstance().GetImage(CakeUtilitiesReference, Asymmetric_RelationshipType_Native_ImageSource, ref icon);
                }
                else
                {
                  ImageCache.GetInstance().GetImage(CakeUtilitiesReference, Asymmetric_RelationshipType_NoNative_ImageSource, ref icon);
                }
              }
              break;
            }
          // Any non-hierarchical type, including values added to SemanticType later, is drawn as a
          // cluster.
          default:
            {
              // Clusters vary only by the native flag.
              if (semanticItem.IsNative)
              {
                ImageCache.GetInstance().GetImage(CakeUtilitiesReference, ClusterImage_Native_ImageSource, ref icon);
              }
              else
              {
                ImageCache.GetInstance().GetImage(CakeUtilitiesReference, ClusterImage_NoNative_ImageSource, ref icon);
              }
              break;
            }
        }
      }
      return icon;
    }

    /// <summary>
    /// Gets the default image for cluster.
    /// </summary>
    /// <returns>BitmapImage.</returns>
    public static BitmapImage GetDefaultImageForCluster()
    {
      // Always the non-native cluster icon, usable as a placeholder when no item is available.
      BitmapImage icon = null;
      //Define styles to select
      ImageCache.GetInstance().GetImage(CakeUtilitiesReference, ClusterImage_NoNative_ImageSource, ref icon);
      return icon;
    }

    /// <summary>
    /// Gets the default image for RelationsipType.
    /// </summary>
    /// <returns>BitmapImage.</returns>
    public static BitmapImage GetDefaultImageForRelationshipType()
    {
      // Always the non-native asymmetric icon, used as the generic relationship-type picture.
      BitmapImage icon = null;
      //Define styles to select
      ImageCache.GetInstance().GetImage(CakeUtilitiesReference, Asymmetric_RelationshipType_NoNative_ImageSource, ref icon);
      return icon;
    }

    /// <summary>
    /// Not implemented
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns>Binding.DoNothing.</returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Binding.DoNothing leaves the bound source untouched on the way back.
      return Binding.DoNothing;
    }

    #endregion
  }
}
