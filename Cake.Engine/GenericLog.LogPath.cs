namespace Cake.Engine
{
    public partial class GenericLog
    {
        /// <summary>
        /// The file the log is written to.
        /// </summary>
        public string GetLogPath()
        {
            return LogPath;
        }
    }
}
