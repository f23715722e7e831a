/*
 * Picks the icon for a pattern slot from which of its five restrictions are set: name, term, term
 * tag, semantic item or sub-pattern. Six combinations are recognised: any one restriction alone,
 * or a semantic item together with a term tag. Each branch requires an exact pattern of set and
 * empty restrictions, so any other mix, or a value that is not a Pattern_SLOT, gives null.
 * Term-tag and semantic-item images come from the static helpers of the matching converters. The
 * remaining icons are loaded through ImageCache and kept in static fields.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Globalization;

using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;


namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter to convert a slot to its corresponding image
    /// </summary>
    public class SlotToImageConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Assembly names passed to ImageCache: the fixed Cake.Utilities library, and the running
        /// application's assembly, read from Program.AssemblyName when the class is initialised.
        /// </summary>
        internal const string CakeUtilitiesReference = "Cake.Utilities";
        internal static string KnowledgeManagerReference = Program.AssemblyName;

        /// <summary>
        /// Per-icon caches shared by all instances. Each stays null until its first use and is
        /// looked up again whenever GetImage leaves it null.
        /// </summary>
        private static BitmapImage imageForTerm = null;
        private static BitmapImage imageForSemanticItemAndTermTag = null;
        private static BitmapImage imageForPattern = null;
        private static BitmapImage imageForNameRestriction = null;

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BitmapImage result = null;

            if (value != null && value is Pattern_SLOT)
            {
                Pattern_SLOT slotAsSlot = (Pattern_SLOT)value;

                #region Process NAME
                // A name restriction counts as set only if it has non-whitespace text. For
                // example, a slot with NameRestriction "  " and only TermRestriction set falls
                // into the term branch.
                if (
                    !string.IsNullOrWhiteSpace(slotAsSlot.NameRestriction) &&
                    slotAsSlot.TermRestriction == null &&
                    slotAsSlot.TermTagRestriction == null &&
                    slotAsSlot.SemanticRestriction == null &&
                    slotAsSlot.PatternRestriction == null
                    )
                {
                    if (imageForNameRestriction == null)
                    {
                        ImageCache.GetInstance().GetImage(KnowledgeManagerReference, "New Images/TextImage.ico", out imageForNameRestriction);
                    }
                    result = imageForNameRestriction;
                }
                #endregion
                #region Process TERM
                else if (
                    String.IsNullOrWhiteSpace(slotAsSlot.NameRestriction) &&
                    slotAsSlot.TermRestriction != null &&
                    slotAsSlot.TermTagRestriction == null &&
                    slotAsSlot.SemanticRestriction == null &&
                    slotAsSlot.PatternRestriction == null
                    )
                {
                    if (imageForTerm == null)
                    {
                        ImageCache.GetInstance().GetImage(CakeUtilitiesReference, "Resources/Term.ico", out imageForTerm);
                    }
                    result = imageForTerm;
                }
                #endregion
                #region Process TERM TAG
                else if (
                    String.IsNullOrWhiteSpace(slotAsSlot.NameRestriction) &&
                    slotAsSlot.TermRestriction == null &&
                    slotAsSlot.TermTagRestriction != null &&
                    slotAsSlot.SemanticRestriction == null &&
                    slotAsSlot.PatternRestriction == null
                    )
                {
                    // This branch has no local cache: the helper queries ImageCache on every call
                    // and picks the native or non-native tag image.
                    result = TermTagToImageConverter.GetImageFromTermTag(slotAsSlot.TermTagRestriction);
                }
                #endregion
                #region Process SEMANTIC ITEM
                else if (
                    String.IsNullOrWhiteSpace(slotAsSlot.NameRestriction) &&
                    slotAsSlot.TermRestriction == null &&
                    slotAsSlot.TermTagRestriction == null &&
                    slotAsSlot.SemanticRestriction != null &&
                    slotAsSlot.PatternRestriction == null
                    )
                {
                    result = SemanticItemToImageConverter.GetImageFromSemanticItem(slotAsSlot.SemanticRestriction);
                }
                #endregion
                #region Process SEMANTIC ITEM + TERM TAG
                else if (
                    String.IsNullOrWhiteSpace(slotAsSlot.NameRestriction) &&
                    slotAsSlot.TermRestriction == null &&
                    slotAsSlot.TermTagRestriction != null &&
                    slotAsSlot.SemanticRestriction != null &&
                    slotAsSlot.PatternRestriction == null
                    )
                {
                    if (imageForSemanticItemAndTermTag == null)
                    {
                        ImageCache.GetInstance().GetImage(KnowledgeManagerReference, "New Images/SemanticAndTermTag.ico", out imageForSemanticItemAndTermTag);
                    }
                    result = imageForSemanticItemAndTermTag;
                }
                #endregion
                #region Process PATTERN
                else if (
                    String.IsNullOrWhiteSpace(slotAsSlot.NameRestriction) &&
                    slotAsSlot.TermRestriction == null &&
                    slotAsSlot.TermTagRestriction == null &&
                    slotAsSlot.SemanticRestriction == null &&
                    slotAsSlot.PatternRestriction != null
                    )
                {
                    if (imageForPattern == null)
                    {
                        ImageCache.GetInstance().GetImage(KnowledgeManagerReference, "New Images/Pattern32.png", out imageForPattern);
                    }
                    result = imageForPattern;
                }
                #endregion
            }

            // Null is also returned for a slot with no restriction at all, because every branch
            // needs at least one restriction set.
            return result;

        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
