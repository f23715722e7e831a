// Cake.Utilities: texts the program's windows share.
namespace Cake.Utilities
{
    public static partial class WindowExtension
    {
        /// <summary>
        /// Shown where a window lists the translation languages and none is configured; the link opens the options.
        /// </summary>
        public static string NoLanguagesResourceText
        {
            get { return "No translation languages are configured. Click here to configure them."; }
        }
    }
}
