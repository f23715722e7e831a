using System.IO;

namespace Cake.Utilities
{
    public static partial class FileUtils
    {
        /// <summary>
        /// Adds the text at the end of the log file at that path (created when it isn't there).
        /// </summary>
        public static void AppendStringToLogFile(string path, string text)
        {
            File.AppendAllText(path, text ?? string.Empty);
        }
    }
}
