/*
 * Picks the icon for a context configuration from two bound values: its Type and a flag saying
 * whether it is global. Convert checks the inputs and passes them to
 * GetImageFromContextConfigurationByTypeAndIsGlobal. When nothing is found it falls back to the
 * local stream icon, so a bitmap is requested in every case. Images come from ImageCache, keyed by
 * executing assembly name and relative path. The name is passed by ref so the helper can refill
 * it.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Cake.Utilities;
using Microsoft.VisualBasic.CompilerServices;
using OSLC4Net.Client.Oslc.Resources;

namespace Garravik.RmsConnectionManager
{
    public class ContextConfigurationTypeToImageConverter : IMultiValueConverter
    {
        /// <summary>
        /// Relative paths handed to ImageCache with the assembly name; the global and local
        /// variants differ only in the file.
        /// </summary>
        protected const string GlobalBaselineImageSource = "images/Baseline.ico";
        protected const string LocalBaselineImageSource = "images/BaselineLocal.ico";
        protected const string ChangeSetImageSource = "images/ChangeSet.ico";
        protected const string GlobalStreamImageSource = "images/Stream.ico";
        protected const string LocalStreamImageSource = "images/StreamLocal.ico";

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            BitmapImage bitmapImage = null;
            var executingAssemblyName = GetExecutingAssemblyName();
            // The BaseType test admits a runtime Type object in values[0], which makes the cast to
            // Type below valid. values[1] must already be a bool; anything else skips the lookup
            // and goes to the fallback.
            if (values != null && values.Length > 1
                && values[0] != null && values[0].GetType().BaseType == typeof(TypeInfo)
                && values[1] != null && values[1] is bool)
            {
                Type valueType = (Type)values[0];
                var isGlobalContextConfiguration = Conversions.ToBoolean(values[1]);
                bitmapImage = GetImageFromContextConfigurationByTypeAndIsGlobal(valueType, isGlobalContextConfiguration, ref executingAssemblyName);
            }
            // Reached when the inputs were rejected or the type is not recognised; for example, an
            // unknown Type with true still gets the local stream icon.
            if (bitmapImage == null)
            {
                ImageCache.GetInstance().GetImage(executingAssemblyName, LocalStreamImageSource, ref bitmapImage);
            }
            return bitmapImage;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        protected static string GetExecutingAssemblyName()
        {
            return Assembly.GetExecutingAssembly().GetName().Name;
        }

        protected static BitmapImage GetImageFromContextConfigurationByTypeAndIsGlobal(Type valueType, bool isGlobalContextConfiguration, ref string executingAssemblyName)
        {
            BitmapImage bitmapImage = null;
            // A blank name is replaced here, and because the parameter is ref, the caller sees the
            // refilled value too.
            if (string.IsNullOrWhiteSpace(executingAssemblyName))
            {
                executingAssemblyName = GetExecutingAssemblyName();
            }
            // Baseline and GlobalBaseline share one icon pair, and the flag, not the class,
            // chooses between them, so a GlobalBaseline with false gets the local baseline icon.
            if (valueType == typeof(Baseline) || valueType == typeof(GlobalBaseline))
            {
                if (isGlobalContextConfiguration)
                {
                    ImageCache.GetInstance().GetImage(executingAssemblyName, GlobalBaselineImageSource, ref bitmapImage);
                }
                else
                {
                    ImageCache.GetInstance().GetImage(executingAssemblyName, LocalBaselineImageSource, ref bitmapImage);
                }
            }
            else if (valueType == typeof(Stream) || valueType == typeof(GlobalStream))
            {
                if (isGlobalContextConfiguration)
                {
                    ImageCache.GetInstance().GetImage(executingAssemblyName, GlobalStreamImageSource, ref bitmapImage);
                }
                else
                {
                    ImageCache.GetInstance().GetImage(executingAssemblyName, LocalStreamImageSource, ref bitmapImage);
                }
            }
            else if (valueType == typeof(ChangeSet))
            {
                ImageCache.GetInstance().GetImage(executingAssemblyName, ChangeSetImageSource, ref bitmapImage);
            }
            return bitmapImage;
        }
    }
}
