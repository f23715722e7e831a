/*
 * Makes a warning element visible only for an Excel or ReqIF file whose project has not been
 * configured. These are the same cases in which the tooltip and warning converters produce text.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Garravik.RmsConnectionManager
{
    public class RepositoryFileToTooltipVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Collapsed is the default in every other case, including a target type other than
            // Visibility, so the element takes no layout space.
            var visibility = Visibility.Collapsed;
            if (typeof(Visibility) == targetType && value is RepositoryFile)
            {
                RepositoryFile repositoryFile = (RepositoryFile)value;
                if (repositoryFile.Project is Quarinor.Face.Excel.WorkBook)
                {
                    if (!repositoryFile.Project.HasBeenConfigurated)
                    {
                        visibility = Visibility.Visible;
                    }
                }
                else if (repositoryFile.Project is Quarinor.Face.Reqif.Project)
                {
                    if (!repositoryFile.Project.HasBeenConfigurated)
                    {
                        visibility = Visibility.Visible;
                    }
                }
            }
            return visibility;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
