using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace Cake.Utilities
{
    /// <summary>
    /// The user documentation: a PDF file beside the program, opened at the page of the topic.
    /// </summary>
    public static class DocumentationWindow
    {
        public enum HelpPage
        {
            NEW_RQS_VIEW = 1
        }

        public static void ShowPfdFile(Window owner, string fileName, HelpPage page)
        {
            string path = Path.IsPathRooted(fileName ?? string.Empty) ? fileName : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName ?? string.Empty);
            if (!File.Exists(path))
            {
                MessageBox.Show(owner, string.Format("The documentation '{0}' was not found.", path), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
    }
}
