// Cake.Utilities: window helpers shared by the program's WinForms and WPF windows.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cake.Utilities
{
    public static partial class WindowExtension
    {
        /// <summary>
        /// Title of the running program: the entry assembly's title, or its file name when it has none.
        /// </summary>
        public static string GetCurrentExeTitle()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry == null)
                return Process.GetCurrentProcess().ProcessName;
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(entry, typeof(AssemblyTitleAttribute));
            if (title != null && !string.IsNullOrEmpty(title.Title))
                return title.Title;
            return entry.GetName().Name;
        }

        /// <summary>
        /// Icon of the running program's executable, for WinForms forms; null when it has none.
        /// </summary>
        public static Icon GetCurrentExeIcon()
        {
            try
            {
                Assembly entry = Assembly.GetEntryAssembly();
                string path = entry != null ? entry.Location : Process.GetCurrentProcess().MainModule.FileName;
                return Icon.ExtractAssociatedIcon(path);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Icon of the running program's executable, for WPF windows; null when it has none.
        /// </summary>
        public static ImageSource GetCurrentExeIconForWPF()
        {
            Icon icon = GetCurrentExeIcon();
            if (icon == null)
                return null;
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
