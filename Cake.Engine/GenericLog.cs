/*
 * Keeps one log for the whole process, which appends timestamped lines to a text file in the
 * temporary folder unless LogPath is changed. GetInstance creates the instance lazily under a
 * lock, and WriteEntry takes the same lock so that concurrent writers append whole lines one at a
 * time.
 */
using System;
using System.IO;

namespace Cake.Engine
{
    /// <summary>
    /// The engine's log: entries appended to a text file in the temporary folder.
    /// </summary>
    public partial class GenericLog
    {
        private static GenericLog myInstance = null;
        private static readonly object myLock = new object();

        private GenericLog()
        {
            LogPath = Path.Combine(Path.GetTempPath(), "Cake.Engine.log");
        }

        public static GenericLog GetInstance()
        {
            lock (myLock)
            {
                if (myInstance == null)
                {
                    myInstance = new GenericLog();
                }
                return myInstance;
            }
        }

        public string LogPath { get; set; }

        public void WriteEntry(string entry)
        {
            lock (myLock)
            {
                // Each call opens the file, creating it if it is missing, then appends one line:
                // the local time, a colon, the entry and a newline.
                File.AppendAllText(LogPath, string.Format("{0}: {1}{2}", DateTime.Now, entry, Environment.NewLine));
            }
        }

        public void WriteException(Exception ex)
        {
            WriteEntry(ex.ToString());
        }
    }
}
