using System;
using System.Diagnostics;
using System.IO;

namespace Cake.Utilities
{
    /// <summary>
    /// The program's log. The net48 build writes through Microsoft.VisualBasic.Logging; the
    /// net10.0 build, where that does not exist, appends lines to a file in the temporary folder.
    /// </summary>
    public class LogV15
    {
        private static LogV15 myInstance = null;
        private static readonly object myLock = new object();
#if NETFRAMEWORK
        private readonly Microsoft.VisualBasic.Logging.Log myLog;
#else
        private readonly string logPath;
#endif

        private LogV15()
        {
#if NETFRAMEWORK
            myLog = new Microsoft.VisualBasic.Logging.Log();
#else
            logPath = Path.Combine(Path.GetTempPath(), AppDomain.CurrentDomain.FriendlyName + ".log");
#endif
        }

        public static LogV15 GetInstance()
        {
            lock (myLock)
            {
                if (myInstance == null)
                {
                    myInstance = new LogV15();
                }
                return myInstance;
            }
        }

        private void Write(string entry, TraceEventType severity)
        {
#if NETFRAMEWORK
            myLog.WriteEntry(entry, severity);
#else
            File.AppendAllText(logPath, string.Format("{0}: {1}{2}", severity, entry, Environment.NewLine));
#endif
        }

        public void WriteEntry(string entry)
        {
            lock (myLock)
            {
                Write(string.Format("----- New Entry {0} -----", DateTime.Now), TraceEventType.Verbose);
                Write(entry, TraceEventType.Information);
                Flush();
            }
        }

        public void WriteEntry(string entry, TraceEventType severity)
        {
            lock (myLock)
            {
                Write(string.Format("----- New Entry {0} -----", DateTime.Now), TraceEventType.Verbose);
                Write(entry, severity);
                Flush();
            }
        }

        /// <summary>
        /// An entry written as it is, without the header of WriteEntry.
        /// </summary>
        public void WriteCustomEntry(string entry)
        {
            lock (myLock)
            {
                Write(entry, TraceEventType.Information);
                Flush();
            }
        }

        public void WriteException(Exception ex)
        {
            lock (myLock)
            {
                Write(string.Format("******************** New Exception {0} ********************", DateTime.Now), TraceEventType.Error);
                Write(ex.ToString(), TraceEventType.Error);
                Flush();
            }
        }

        public void Flush()
        {
#if NETFRAMEWORK
            myLog.DefaultFileLogWriter.Flush();
#endif
        }

        public string GetLogPath()
        {
#if NETFRAMEWORK
            return myLog.DefaultFileLogWriter.FullLogFileName;
#else
            return logPath;
#endif
        }
    }
}
