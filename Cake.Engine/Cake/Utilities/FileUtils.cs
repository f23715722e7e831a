using System;
using System.IO;
using Cake.Engine;

namespace Cake.Utilities
{
    /// <summary>
    /// The log files knowledgeMANAGER writes: each one a new file of the Logs folder beside the program, named by its
    /// kind and the time it was written.
    /// </summary>
    public static partial class FileUtils
    {
        /// <summary>
        /// Writes the text into a new log file of that kind; returns its path.
        /// </summary>
        public static string CreateFile_UnsavedChangesOrCopyToVerbose(string Text, KM_LogFileTypeToCreate LogFileType)
        {
            string logsFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            Directory.CreateDirectory(logsFolder);
            string path = Path.Combine(logsFolder, string.Format("{0}_{1:yyyyMMdd_HHmmss_fff}.log", LogFileType, DateTime.Now));
            File.WriteAllText(path, Text ?? string.Empty);
            return path;
        }
    }
}
