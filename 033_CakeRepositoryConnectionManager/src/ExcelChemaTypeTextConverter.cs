/*
 * WPF value converter that gives the display label for a schema type code. It uses the same codes
 * as the image converter: 1 artifact, 2 property, 4 parent, 5 textual, and the not-set label for
 * anything else, null included. It converts one way only.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace Cake.RepositoryConnectionManager
{
    public class ExcelChemaTypeTextConverter : IValueConverter
    {
        public ExcelChemaTypeTextConverter()
        {
        }

        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            string retValue = null;
            // Gives null in design mode or when the target type is not string, so the label text
            // is looked up only at run time.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()) && typeof(string) == targetType)
            {
                // Codes are compared as text, so a value such as 3 or 0 falls through to the
                // not-set label.
                if (value != null && string.Compare(value.ToString(), "1", true) == 0)
                {
                    retValue = My.Resources.ExcelSchemaDefinitionV18Resources.OPTIONARTIFACT;
                }
                else if (value != null && string.Compare(value.ToString(), "2", true) == 0)
                {
                    retValue = My.Resources.ExcelSchemaDefinitionV18Resources.OPTIONPROPERTY;
                }
                else if (value != null && string.Compare(value.ToString(), "4", true) == 0)
                {
                    retValue = My.Resources.ExcelSchemaDefinitionV18Resources.OPTIONPROPARENT;
                }
                else if (value != null && string.Compare(value.ToString(), "5", true) == 0)
                {
                    retValue = My.Resources.ExcelSchemaDefinitionV18Resources.OPTIONTEXTUAL;
                }
                else
                {
                    retValue = My.Resources.ExcelSchemaDefinitionV18Resources.OPTIONNOTSET;
                }
            }
            return retValue;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // No reverse mapping exists, so a two-way binding raises NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
