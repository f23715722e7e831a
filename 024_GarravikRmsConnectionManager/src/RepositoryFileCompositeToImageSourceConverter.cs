/*
 * Maps an item of the repository file tree to its icon, for bindings whose target type is
 * ImageSource. Placeholder entries, folders and files are told apart by type tests in a fixed
 * order. Files are further split by the kind of project they hold and by whether that project has
 * been configured. Unknown project kinds fall back to the file_find icon.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Cake.Utilities.Utilities;
using Garravik.RmsConnectionManager.My.Resources;

namespace Garravik.RmsConnectionManager
{
    public class RepositoryFileCompositeToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ImageSource image = null;
            // Any other target type gets null, so the binding shows no image.
            if (typeof(ImageSource) == targetType)
            {
                // The tests run in order and the first match wins; a value of none of the four
                // types also yields null.
                if (value is EmptyRepositoryFileComposite)
                {
                    // AllFolder and Folder are passed to ToImageSource directly, while the other
                    // resources first go through BitMapToIcon.
                    image = IconConverters.ToImageSource(Resources.AllFolder);
                }
                else if (value is EmptyFileComposite)
                {
                    image = IconConverters.ToImageSource(IconConverters.BitMapToIcon(Resources.file_find));
                }
                else if (value is RepositoryFolder)
                {
                    image = IconConverters.ToImageSource(Resources.Folder);
                }
                else if (value is RepositoryFile)
                {
                    var project = ((RepositoryFile)value).Project;
                    if (project is Quarinor.Face.Native.Project)
                    {
                        image = IconConverters.ToImageSource(IconConverters.BitMapToIcon(Resources.xml));
                    }
                    else if (project is Quarinor.Face.Reqtify.WorkBook)
                    {
                        image = IconConverters.ToImageSource(IconConverters.BitMapToIcon(Resources.reqtify));
                    }
                    else if (project is Quarinor.Face.Excel.WorkBook)
                    {
                        // An Excel workbook not yet configured gets the ExcelT variant instead of
                        // the plain excel icon; ReqIF projects below follow the same rule with
                        // reqif32T.
                        if (project.HasBeenConfigurated)
                        {
                            image = IconConverters.ToImageSource(IconConverters.BitMapToIcon(Resources.excel));
                        }
                        else
                        {
                            image = IconConverters.ToImageSource(IconConverters.BitMapToIcon(Resources.ExcelT));
                        }
                    }
                    else if (project is Quarinor.Face.Reqif.Project)
                    {
                        if (project.HasBeenConfigurated)
                        {
                            image = IconConverters.ToImageSource(IconConverters.BitMapToIcon(Resources.reqif32));
                        }
                        else
                        {
                            image = IconConverters.ToImageSource(IconConverters.BitMapToIcon(Resources.reqif32T));
                        }
                    }
                    else
                    {
                        image = IconConverters.ToImageSource(IconConverters.BitMapToIcon(Resources.file_find));
                    }
                }
            }
            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
