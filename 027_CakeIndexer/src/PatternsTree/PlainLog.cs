#if !NETFRAMEWORK
using System;
using System.Diagnostics;
using System.IO;

namespace Cake.Indexer.PatternsTree
{
	/// <summary>
	/// The log file that Log writes in the net10.0 build, where Microsoft.VisualBasic.Logging does not exist:
	/// one line per entry, appended to a file named after the program in the temporary folder.
	/// </summary>
	internal class PlainLog
	{
		public PlainLog()
		{
			DefaultFileLogWriter = new PlainLogWriter(Path.Combine(Path.GetTempPath(), AppDomain.CurrentDomain.FriendlyName + ".log"));
		}

		public PlainLogWriter DefaultFileLogWriter { get; private set; }

		public void WriteEntry(string message)
		{
			WriteEntry(message, TraceEventType.Information);
		}

		public void WriteEntry(string message, TraceEventType severity)
		{
			DefaultFileLogWriter.Write(string.Format("{0}: {1}", severity, message));
		}
	}
}
#endif
