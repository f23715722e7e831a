using System;
using System.IO;
using System.Reflection;

namespace Core.Logging
{
	/// <summary>
	/// The program's shared exception log: one text file per program under the user's local
	/// application data folder.
	/// </summary>
	public class CoreLog
	{
		private static CoreLog myInstance = null;
		private static object myLock = new object();
		private string myLogPath;

		private CoreLog()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			string name = entry != null ? entry.GetName().Name : "Core";
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Core.Logging");
			myLogPath = Path.Combine(folder, name + ".log");
		}

		public static CoreLog GetInstance()
		{
			lock (myLock)
			{
				if (myInstance == null)
				{
					myInstance = new CoreLog();
				}
				return myInstance;
			}
		}

		public void WriteException(Exception ex)
		{
			lock (myLock)
			{
				using (StreamWriter writer = Open())
				{
					writer.WriteLine("******************** New Exception {0} ********************", DateTime.Now);
					writer.WriteLine("--- Exception message: {0}", ex.Message);
					writer.WriteLine("--- Exception trace: {0}", ex.StackTrace);

					if (ex.InnerException != null)
						writer.WriteLine("--- Inner exception: {0}", ex.InnerException.ToString());
					else
						writer.WriteLine("--- No Inner Exception");

					writer.WriteLine("--- Exception source: {0}", ex.Source);

					if (ex.TargetSite != null)
						writer.WriteLine("--- Target Site Name: {0}", ex.TargetSite.Name);
					else
						writer.WriteLine("--- No Source");
				}
			}
		}

		public string GetLogPath()
		{
			return myLogPath;
		}

		private StreamWriter Open()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(myLogPath));
			return new StreamWriter(myLogPath, true);
		}
	}
}
