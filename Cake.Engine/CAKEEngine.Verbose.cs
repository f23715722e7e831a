using System.Diagnostics;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Whether the engine's long operations write their steps and times to the log.
        /// </summary>
        public bool VerboseModeEnabled { get; set; }

        /// <summary>
        /// In verbose mode, writes the step to the log with the time the watch has measured (when given).
        /// </summary>
        public void WriteToLogIfVerbose(string message, Stopwatch watch)
        {
            if (VerboseModeEnabled)
            {
                GenericLog.GetInstance().WriteCustomEntry(watch == null ? message : string.Format("{0}: Elapsed time {1}s", message, watch.Elapsed));
            }
        }
    }
}
