/*
 * Picks a border brush for a DevExpress editor item from what its EditValue holds. Plain strings
 * and generic containers get a grey default, while containers around a Term or SemanticItem and
 * slot restriction setups each get their own fixed colour. Anything else gets null.
 */
using Cake.Engine;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.TokenEditorComboBox;
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Cake.DomainReuser.Converters
{
    class TextColorBorderConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Brush brush = null;
            if (value != null)
            {
                // The value is cast directly, so a non-null value of another type throws
                // InvalidCastException instead of returning null.
                object aux = ((DevExpress.Xpf.Editors.CustomItem)value).EditValue;
                if(aux!=null)
                {
                    if(aux is string)
                    {
                        brush = Brushes.LightSlateGray;
                    }
                    if (aux is GenericContainer)
                    {
                        // Grey stays for a container with no element, or with an element that is
                        // neither a Term nor a SemanticItem.
                        brush = Brushes.LightSlateGray;
                        CAKEElement cakeElement = ((GenericContainer)aux).CakeElement;
                        if (cakeElement != null)
                        {
                            if (cakeElement is Term)
                            {
                                // A new BrushConverter parses the hex string on every call, and
                                // the result is cast to SolidColorBrush.
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#f0b51f");

                            }
                            if (cakeElement is SemanticItem)
                            {
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#4b78ff");
                            }
                        }
                    }
                    if(aux is SlotRestrictionSetup )
                    {
                        brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#7fef7e");
                    }
                }
            }
            
            
            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is not supported, so only one-way bindings can use this converter.
            throw new NotSupportedException();
        }

        #endregion
    }
}
