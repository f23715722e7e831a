using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;

namespace KnowledgeManager.PL.Converters
{
  /// <summary>
  /// Chooses a term icon in priority order: auto-created, then synonym, then variability term, then
  /// the basic term icon.
  /// </summary>
  public class IsSynonymToImageConverter : IValueConverter
  {
    #region Constants

    /// <summary>
    /// Source for synonim term
    /// </summary>
    private const string SynonymImagePath = "New Images/Synonym.png";

    /// <summary>
    /// Path to variability image
    /// </summary>
    private const string VariabilityTermImagePath = "New Images/Term.ico";

    /// <summary>
    /// Source of basic term icon
    /// </summary>
    private const string TermImagePath = "Resources/TermBase32.png";

    /// <summary>
    /// Source for automatically created term
    /// </summary>
    private const string AutoCreatedTermImagePath = "New Images/Star_24.ico";

    /// <summary>
    /// Knowledege Manager assembly
    /// </summary>
    private const string kmName = "knowledgeManager";

    /// <summary>
    /// Utilities assembly
    /// </summary>
    private const string utilitiesName = "Cake.Utilities";

    #endregion

    #region Public Methods

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      BitmapImage icon = null;

      if (value != null)
      {
        //Is an Automatically created Term
        if (value is AutoCreatedTerm)
        {
          // AutoCreatedTerm derives from Term, so this test must stay ahead of the Term branch or
          // auto-created terms would get an ordinary term icon.
          ImageCache.GetInstance().GetImage(kmName, AutoCreatedTermImagePath, ref icon);
        }
        else
        {
          // Synonym takes precedence over variability; a term that is both shows the synonym icon.
          if (value is Term)
          {
            //Is a Synonym
            if (((Term)value).get_IsSynonym(null))
            {
              ImageCache.GetInstance().GetImage(kmName, SynonymImagePath, ref icon);
            }
            else
            {
              if (((Term)value).IsVariabilityTerm)
              {
                ImageCache.GetInstance().GetImage(kmName, VariabilityTermImagePath, ref icon);
              }
              else
              {
                //Is Relevant Term or Non relevant Term
                ImageCache.GetInstance().GetImage(utilitiesName, TermImagePath, ref icon);
              }
            }
          }
        }
      }

      // Null for a null value or for anything that is not a Term.
      return icon;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Conversion back is unsupported; false is returned whatever the input.
      return false;
    }
    #endregion
  }
}
