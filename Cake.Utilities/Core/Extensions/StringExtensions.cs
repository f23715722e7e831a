using System;
using System.Diagnostics;

namespace Core.Extensions
{
    /// <summary>
    /// The Core libraries' string helpers the knowledge manager calls.
    /// </summary>
    public static partial class StringExtensions
    {
        /// <summary>
        /// Opens the file with the program the system has for it; a failure's message goes to errorMessage.
        /// </summary>
        public static void OpenFilePath(string path, ref string errorMessage)
        {
            try
            {
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
            catch (Exception exception)
            {
                errorMessage = exception.Message;
            }
        }
    }
}
