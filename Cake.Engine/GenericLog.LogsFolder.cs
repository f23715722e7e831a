using System.IO;

namespace Cake.Engine
{
    public partial class GenericLog
    {
        public void WriteCustomEntry(string entry)
        {
            WriteEntry(entry);
        }

        /// <summary>
        /// The folder that holds the log. With copyToLogsFolder the log is first copied into a "Logs" folder beside the
        /// program, and that folder is returned.
        /// </summary>
        public static string GetExecutingLogs(bool copyToLogsFolder)
        {
            string logPath = GetInstance().LogPath;
            if (!copyToLogsFolder)
            {
                return Path.GetDirectoryName(logPath);
            }

            string logsFolder = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Logs");
            Directory.CreateDirectory(logsFolder);
            if (File.Exists(logPath))
            {
                File.Copy(logPath, Path.Combine(logsFolder, Path.GetFileName(logPath)), true);
            }
            return logsFolder;
        }
    }
}
