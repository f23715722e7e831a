/*
 * Picks the background brush for a token-editor combo-box item from the type of its EditValue.
 * Strings and generic containers get WhiteSmoke. A container holding a Term or a SemanticItem, and
 * a SlotRestrictionSetup, each get a fixed tint instead. A null item, a null EditValue or an
 * unrecognised type yields a null brush. Conversion back is not supported.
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
    class TextColorBackgroundConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Brush result = null;

            if (value != null)
            {
                // Direct cast: the bound value is expected to be a CustomItem, and any other
                // non-null type throws here.
                CustomItem valueAsCustomItem = (CustomItem)value;
                object objectTemplate = valueAsCustomItem.EditValue;

                if (objectTemplate != null)
                {
                    #region Process STRING
                    if (objectTemplate is string)
                    {
                        result = Brushes.WhiteSmoke;
                    }
                    #endregion

                    #region Process GENERIC CONTAINER
                    if (objectTemplate is GenericContainer)
                    {
                        // WhiteSmoke is the container default. It is kept when the element is null
                        // or is neither a Term nor a SemanticItem.
                        result = Brushes.WhiteSmoke;
                        CAKEElement CAKEElement = ((GenericContainer)objectTemplate).CakeElement;

                        if (CAKEElement != null)
                        {
                            if (CAKEElement is Term)
                            {
                                // Hex tints are parsed on each call by BrushConverter. They differ
                                // from the text colours that GenericContainerToColorConverter uses
                                // for the same types.
                                result = (SolidColorBrush)new BrushConverter().ConvertFrom("#fcedc8");
                            }
                            if (CAKEElement is SemanticItem)
                            {
                                result = (SolidColorBrush)new BrushConverter().ConvertFrom("#ccd8ff");
                            }
                        }
                    }
                    #endregion

                    #region Process SLOT RESTRICTION SETUP
                    if (objectTemplate is SlotRestrictionSetup)
                    {
                        result = (SolidColorBrush)new BrushConverter().ConvertFrom("#e4fee7");
                    }
                    #endregion
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
