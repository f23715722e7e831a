/*
 * Chooses the icon for a pattern slot row in the tree. It maps the slot's restriction type to an
 * image from the shared image cache. Semantic-cluster and tag slots are handed to the
 * semantic-item and term-tag converters, which fall back to their own defaults when the slot data
 * is missing. A null image from any branch falls back to the application icon, and any other input
 * leaves the binding unchanged.
 */
using Cake.DomainReuser.BLL;
using Cake.Utilities;
using KnowledgeManager.PL.Converters;
using System;
using System.Windows.Data;

namespace KnowledgeManager.PL.Patterns.Wizard.PatternSlotSelection
{
    public class SlotRestrictionTypeToImageSourceConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converts only a composite bound to an ImageSource target; anything else reaches the
            // DoNothing return below.
            if (value is PatternSlotComposite && typeof(System.Windows.Media.ImageSource) == targetType)
            {
                PatternSlotComposite slot = (PatternSlotComposite)value;
                SlotRestrictionType slotType = slot.Type;
                // Stays null if a cache lookup or a helper produces no image; the check after the
                // switch covers that case.
                System.Windows.Media.Imaging.BitmapImage image = null;
                switch (slotType)
                {
                    case SlotRestrictionType.Pattern:
                        ImageCache.GetInstance().GetImage("Cake.Utilities", "/images/Flat/Pattern24.png", ref image);
                        break;
                    case SlotRestrictionType.SemanticCluster:
                        // Uses the slot's own semantic item when it exists, otherwise the default
                        // cluster image.
                        if (slot.PatternSlot != null && slot.PatternSlot.Semantic != null)
                        {
                            image = SemanticItemToImageConverter.GetImageFromSemanticItem(slot.PatternSlot.Semantic);
                        }
                        else
                        {
                            image = SemanticItemToImageConverter.GetDefaultImageForCluster();
                        }
                        break;
                    case SlotRestrictionType.SemanticAndTermTag:
                        ImageCache.GetInstance().GetImage("Cake.Utilities", "/images/Flat/SemanticAndTermTag.ico", ref image);
                        break;
                    case SlotRestrictionType.Term:
                        ImageCache.GetInstance().GetImage("Cake.Utilities", "/images/Flat/Term.ico", ref image);
                        break;
                    case SlotRestrictionType.Tag:
                        // Uses the slot's term tag when it exists, otherwise the default tag
                        // image.
                        if (slot.PatternSlot != null && slot.PatternSlot.TermTag != null)
                        {
                            image = TermTagToImageConverter.GetImageFromTermTag(slot.PatternSlot.TermTag);
                        }
                        else
                        {
                            image =  TermTagToImageConverter.GetDefaultImage();
                        }
                        break;
                    case SlotRestrictionType.Text:
                        ImageCache.GetInstance().GetImage("Cake.Utilities", "/images/Flat/TextImage.ico", ref image);
                        break;
                    // Any restriction type not listed above gets the application icon.
                    default:
                        ImageCache.GetInstance().GetImage("Cake.Utilities", "/images/Flat/knowledgeMANAGER.ico", ref image);
                        break;
                }

                if (image != null)
                {
                    return image;
                }
                else
                {
                    ImageCache.GetInstance().GetImage("Cake.Utilities", "/images/Flat/knowledgeMANAGER.ico", ref image);
                    return image;
                }
            }
            // Binding.DoNothing keeps the target's current value instead of clearing it.
            return System.Windows.Data.Binding.DoNothing;
        }


        /// <summary>
        /// The binding is one-way; nothing is ever written back to the source.
        /// </summary>
        public object ConvertBack ( Object value ,Type targetType, Object parameter, System.Globalization.CultureInfo culture )
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
