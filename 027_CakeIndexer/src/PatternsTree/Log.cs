using System;
using System.Diagnostics;

namespace Cake.Indexer.PatternsTree
{
	public class Log
	{
		private static Log myInstance = null;
#if NETFRAMEWORK
		private Microsoft.VisualBasic.Logging.Log myLog;
#else
		private PlainLog myLog;
#endif
		private static object myLock = new object();

		private Log()
		{
			lock (myLock)
			{
#if NETFRAMEWORK
				myLog = new Microsoft.VisualBasic.Logging.Log();
#else
				myLog = new PlainLog();
#endif
			}
		}

		/// <summary>
		/// The null check runs outside the lock, so two threads arriving at once can each build an
		/// instance.
		/// </summary>
		public static Log GetInstance()
		{
			if (myInstance == null)
			{
				myInstance = new Log();
			}
			return myInstance;
		}

		public void WriteException(Exception ex)
		{
			lock (myLock)
			{
				// The header timestamp uses local time.
				myLog.WriteEntry(string.Format("******************** New Exception {0} ********************", DateTime.Now), TraceEventType.Error);
				myLog.WriteEntry(string.Format("--- Exception message: {0}", ex.Message));
				myLog.WriteEntry(string.Format("--- Exception trace: {0}", ex.StackTrace));

				if (ex.InnerException != null)
					myLog.WriteEntry(string.Format("--- Inner exception: {0}", ex.InnerException.ToString()));
				else
					myLog.WriteEntry("--- No Inner Exception");

				myLog.WriteEntry(string.Format("--- Exception source: {0}", ex.Source));

				if (ex.TargetSite != null)
					myLog.WriteEntry(string.Format("--- Target Site Name: {0}", ex.TargetSite.Name));
				else
					myLog.WriteEntry("--- No Source");
				// Flushes after every entry so the file is complete even if the process ends
				// without closing the log.
				Flush();
			}
		}

		public void WriteEntry(string entry)
		{
			lock (myLock)
			{
				myLog.WriteEntry(string.Format("----- New Entry {0} -----", DateTime.Now), TraceEventType.Verbose);
				myLog.WriteEntry(entry);
				Flush();
			}
		}

		public void Flush()
		{
			myLog.DefaultFileLogWriter.Flush();
		}

		public string GetLogPath()
		{
			return myLog.DefaultFileLogWriter.FullLogFileName;
		}
	}
}
