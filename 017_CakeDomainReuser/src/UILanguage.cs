using System;
using System.Globalization;
using System.Threading;
using Cake.DomainReuser.Properties;

namespace Cake.DomainReuser
{
    /// <summary>
    /// The language of the program's texts: the one the user chose (the UILanguage setting), else the machine's;
    /// applied to the thread's UI culture and to the program's resources.
    /// </summary>
    internal static partial class UILanguage
    {
        public static string GetLanguage()
        {
            string language = Settings.Default.UILanguage;
            CultureInfo current = CultureInfo.CurrentUICulture;
            // The invariant culture's two letters ("iv") name no culture: it stays the invariant one.
            return string.IsNullOrWhiteSpace(language) ? (current.Equals(CultureInfo.InvariantCulture) ? current.Name : current.TwoLetterISOLanguageName) : language;
        }

        /// <summary>
        /// Applies a language to the program's texts; with save it becomes the user's choice, with restart the
        /// program starts again in it.
        /// </summary>
        public static void ChangeLanguageUI(string language, bool save, bool restart)
        {
            CultureInfo culture = CultureInfo.GetCultureInfo(language);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Resources.Culture = culture;
            if (save)
            {
                Settings.Default.UILanguage = language;
                Settings.Default.Save();
            }
            if (restart)
            {
                System.Windows.Forms.Application.Restart();
            }
        }

        /// <summary>
        /// The knowledge manager's language change: the language is stored and applied.
        /// </summary>
        public static void ChangeLanguageUIForKM(string language, bool restart)
        {
            ChangeLanguageUI(language, true, restart);
        }
    }
}
