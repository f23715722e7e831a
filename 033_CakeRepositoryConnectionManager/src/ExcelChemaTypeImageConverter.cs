/*
 * WPF value converter that turns a schema type code into a small icon for a binding. Convert reads
 * the bound value as text and maps codes 1, 2, 4 and 5 to the artifact, metaproperties, parent and
 * text images. Any other value, including null and 3, gets the stop image. It converts one way
 * only.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace Cake.RepositoryConnectionManager
{
    public class ExcelChemaTypeImageConverter : IValueConverter
    {
        public ExcelChemaTypeImageConverter() {
        }

        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            System.Windows.Media.ImageSource retValue = null;
            // Returns null while a designer hosts the control, or when the binding asks for
            // anything other than an ImageSource, so the resource images are loaded only at run
            // time.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()) && typeof(System.Windows.Media.ImageSource) == targetType)
            {
                // The value is compared through ToString, so an integer 1 and the string "1" both
                // match.
                if (value != null && string.Compare(value.ToString(), "1", true) == 0)
                {
                    retValue = Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(My.Resources.ExcelSchemaDefinitionV18Resources.Artifact);
                }
                else if (value != null && string.Compare(value.ToString(), "2", true) == 0)
                {
                    retValue = Cake.Utilities.Utilities.IconConverters.ToImageSource(My.Resources.ExcelSchemaDefinitionV18Resources.Metaproperties);
                }
                else if (value != null && string.Compare(value.ToString(), "4", true) == 0)
                {
                    retValue = Cake.Utilities.Utilities.IconConverters.ToImageSource(My.Resources.ExcelSchemaDefinitionV18Resources.ParentIcon);
                }
                else if (value != null && string.Compare(value.ToString(), "5", true) == 0)
                {
                    retValue = Cake.Utilities.Utilities.IconConverters.ToImageSource(My.Resources.ExcelSchemaDefinitionV18Resources.Text);
                }
                else
                {
                    retValue = Cake.Utilities.Utilities.IconConverters.ToImageSource(My.Resources.ExcelSchemaDefinitionV18Resources.stop16);
                }
            }
            return retValue;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Bindings that use this converter must be one-way, because writing a value back
            // raises NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
