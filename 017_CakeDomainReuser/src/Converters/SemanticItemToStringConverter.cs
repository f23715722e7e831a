/*
 * Labels a semantic relationship by two flags, symmetric or asymmetric and native or not, choosing
 * among four localised strings from RelationshipTypes. Only SemanticItem values whose Type is
 * RELATIONSHIP get a label; anything else gives an empty string. A shared Instance, taken from the
 * Singleton helper, is exposed so callers need not create a converter. ConvertBack returns
 * Binding.DoNothing.
 */
using System;
using System.Windows.Data;


using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;


namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Converter that obtains the string for semantic relationships
    /// </summary>
    public class SemanticItemToStringConverter : IValueConverter
    {
        public SemanticItemToStringConverter()
        {

        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;

            // The cast happens before any check, so a non-null value of another type throws here.
            // A null value casts to null and falls through to the empty result.
            SemanticItem semanticItemAsSemanticItem = (SemanticItem)value;

            if (value != null && value.GetType() == typeof(SemanticItem) && semanticItemAsSemanticItem != null && semanticItemAsSemanticItem.Type == SemanticType.RELATIONSHIP)
            {
                // Example: a symmetric, non-native relationship yields
                // Symmetric_RelationshipType_NoNative, and an asymmetric native one yields
                // Asymmetric_RelationshipType_Native.
                if (semanticItemAsSemanticItem.IsSymmetrical)
                {
                    if (semanticItemAsSemanticItem.IsNative)
                    {
                        result =    RelationshipTypes.Symmetric_RelationshipType_Native;
                    }
                    else
                    {
                        result =    RelationshipTypes.Symmetric_RelationshipType_NoNative;
                    }
                }
                else
                {
                    if (semanticItemAsSemanticItem.IsNative)
                    {
                        result =    RelationshipTypes.Asymmetric_RelationshipType_Native;
                    }
                    else
                    {
                        result =    RelationshipTypes.Asymmetric_RelationshipType_NoNative;
                    }
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion

        public static readonly SemanticItemToStringConverter Instance = Singleton<SemanticItemToStringConverter>.Instance;
    }
}
