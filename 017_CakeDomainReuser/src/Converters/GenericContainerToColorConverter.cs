/*
 * Chooses the text brush for a token-editor combo-box item from the kind of object the item wraps.
 * Convert unwraps the item's EditValue and hands it to the static GetColor, which other code in
 * the assembly can also call directly. Terms, semantic items and slot restriction setups each get
 * a fixed colour, either directly or through a generic container's CAKE element. Every other case
 * ends in black.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

using DevExpress.Xpf.Editors;

using KnowledgeManager.PL.TokenEditorComboBox;

using Cake.Engine;
using Cake.DomainReuser.BLL;
using System.Windows.Controls;

namespace Cake.DomainReuser.Converters
{
    /// <summary>
    /// Class to convert the text color of a combobox item according to its datatype.
    /// </summary>
    class GenericContainerToColorConverter : IValueConverter
    {
        #region PRIVATE CONSTANTS

        /// <summary>
        /// Hex colour strings are parsed by BrushConverter each time they are used. The Term and
        /// SemanticItem colours are shared between the direct case and the generic-container case.
        /// </summary>
        private const string TermColor = "#DAA520";
        private const string SemanticColor = "#4169E1";
        private const string SlotRestrictionColor = "#008000";

        #endregion

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Brush result = null;

            if (value != null)
            {
                // Direct cast: any non-null value that is not a CustomItem throws
                // InvalidCastException here instead of producing a colour.
                CustomItem valueAsCustomItem = (CustomItem)value;
                result = GetColor(valueAsCustomItem.EditValue);
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The type checks run as an else-if chain, so the first match wins, and a GenericContainer
        /// is judged by its CakeElement. A container whose element is neither a Term nor a
        /// SemanticItem leaves result null, and the final check turns that into black.
        /// </summary>
        internal static Brush GetColor(object editValue)
        {
            Brush result = null;

            if (editValue != null)
            {
                #region Process GENERIC CONTAINER

                if (editValue is GenericContainer)
                {
                    CAKEElement CAKEElement = ((GenericContainer)editValue).CakeElement;

                    if (CAKEElement != null)
                    {
                        if (CAKEElement is Term)
                        {
                            result = (SolidColorBrush)new BrushConverter().ConvertFrom(TermColor);
                        }
                        else if (CAKEElement is SemanticItem)
                        {
                            result = (SolidColorBrush)new BrushConverter().ConvertFrom(SemanticColor);
                        }
                    }
                    else
                    {
                        result = Brushes.Black;
                    }
                }

                #endregion

                #region Process TERM
                else if (editValue is Term)
                {
                    result = (SolidColorBrush)new BrushConverter().ConvertFrom(TermColor);
                }
                #endregion

                #region Process SLOT RESTRICTION SETUP
                else if (editValue is SlotRestrictionSetup)
                {
                    result = (SolidColorBrush)new BrushConverter().ConvertFrom(SlotRestrictionColor);
                }
                #endregion

                #region Process STRING
                else if (editValue is string)
                {
                    result = Brushes.Black;
                }
                #endregion

                #region Process SEMANTIC ITEM
                else if (editValue is SemanticItem)
                {
                    result = (SolidColorBrush)new BrushConverter().ConvertFrom(SemanticColor);
                }
                #endregion
            }

            // Catches every path that assigned nothing: a null editValue, an unrecognised type, or
            // a container element of another kind. Because of this, the method never returns null.
            if (result == null)
            {
                result = Brushes.Black;
            }

            return result;
        }

        #endregion
    }
}
