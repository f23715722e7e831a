using System.IO;

namespace Cake.Engine
{
    public partial class GenericLog
    {
        /// <summary>
        /// The file of the term tooltip's settings (what a term's tooltip shows), beside the log.
        /// </summary>
        public static string GetTooltipSettingsFromTermFileName()
        {
            return Path.Combine(Path.GetDirectoryName(GetInstance().LogPath), "TermTooltipSettings.txt");
        }
    }
}
