/*
 * Returns the mapping warning text for an unconfigured Excel or ReqIF file when bound to a string
 * target, and an empty string otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Garravik.RmsConnectionManager.My.Resources;

namespace Garravik.RmsConnectionManager
{
    public class RepositoryFileToWarningConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Starting from an empty string means the binding gets displayable text even when no
            // warning applies, rather than null.
            var message = string.Empty;
            // The conditions match the tooltip converter, but here the target type must be string;
            // for a configured workbook the result stays empty.
            if (typeof(string) == targetType && value is RepositoryFile)
            {
                RepositoryFile repositoryFile = (RepositoryFile)value;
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
            return message;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
