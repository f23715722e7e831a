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

        /// <summary>
        /// The file of the thesaurus' web search engines (one "name=address" line each), beside the log.
        /// </summary>
        public static string GetWebBrowserFileName()
        {
            return Path.Combine(Path.GetDirectoryName(GetInstance().LogPath), "WebBrowsers.txt");
        }
    }
}
