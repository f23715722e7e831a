/*
 * Builds a tooltip warning that an Excel or ReqIF file has no mapping yet. For configured files
 * and every other value it returns null, so no tooltip is set. Unlike the sibling converters it
 * does not check targetType.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Cake.Utilities.Utilities;
using Garravik.RmsConnectionManager.My.Resources;

namespace Garravik.RmsConnectionManager
{
    public class RepositoryFileToTooltipConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ToolTip tooltip = null;
            var message = string.Empty;
            if (value is RepositoryFile)
            {
                RepositoryFile repositoryFile = (RepositoryFile)value;
                // Only Excel workbooks and ReqIF projects carry a warning, each with its own
                // resource text, and only while HasBeenConfigurated is false.
                if (repositoryFile.Project is Quarinor.Face.Excel.WorkBook)
                {
                    if (!repositoryFile.Project.HasBeenConfigurated)
                    {
                        message = FileConnecionWindowResource.ExcelFileDoesNotHaveMappingWarning;
                    }
                }
                else if (repositoryFile.Project is Quarinor.Face.Reqif.Project)
                {
                    if (!repositoryFile.Project.HasBeenConfigurated)
                    {
                        message = FileConnecionWindowResource.ReqIFFileDoesNotHaveMappingWarning;
                    }
                }
            }
            // A blank message means no warning applies, and null is returned rather than an empty
            // tooltip.
            if (!string.IsNullOrWhiteSpace(message))
            {
                tooltip = TooltipConverter.GetToolTipFromText(message);
            }
            return tooltip;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
