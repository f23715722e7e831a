#if !NETFRAMEWORK
using System;
using System.IO;

namespace Cake.Indexer.PatternsTree
{
	/// <summary>
	/// The file of a PlainLog. Each entry is appended at once, so Flush has nothing left to write.
	/// </summary>
	internal class PlainLogWriter
	{
		public PlainLogWriter(string fullLogFileName)
		{
			FullLogFileName = fullLogFileName;
		}

		public string FullLogFileName { get; private set; }

		public void Write(string line)
		{
			File.AppendAllText(FullLogFileName, line + Environment.NewLine);
		}

		public void Flush()
		{
		}
	}
}
#endif
