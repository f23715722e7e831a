using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using KnowledgeManager.PL.Properties;

namespace KnowledgeManager.PL.MultiLanguage
{
    /// <summary>
    /// The working language and the other visible languages as the settings keep them (by JC), read against an
    /// engine's languages.
    /// </summary>
    internal static class MultiLanguageSettings
    {
        internal static int WorkingLanguageJC
        {
            get { return Settings.Default.WorkingLanguageJC; }
            set { Settings.Default.WorkingLanguageJC = value; }
        }

        /// <summary>
        /// The engine's language whose JC the settings keep as the working one; null when none is kept or the
        /// engine has no such language.
        /// </summary>
        internal static Language GetWorkingLanguage(CAKEEngine engine)
        {
            return GetLanguageByJC(engine, Settings.Default.WorkingLanguageJC);
        }

        /// <summary>
        /// The engine's languages whose JCs the settings keep as the other visible ones, in the kept order; the
        /// working language, repeats and JCs the engine lacks are left out.
        /// </summary>
        internal static List<Language> GetOtherVisibleLanguages(CAKEEngine engine)
        {
            List<Language> languages = new List<Language>();
            foreach (string part in (Settings.Default.OtherVisibleLanguagesJC ?? string.Empty).Split(','))
            {
                int jc;
                Language language = int.TryParse(part.Trim(), out jc) ? GetLanguageByJC(engine, jc) : null;
                if (language != null && language != engine.WorkingLanguage && !languages.Contains(language))
                {
                    languages.Add(language);
                }
            }
            return languages;
        }

        /// <summary>
        /// Keeps the JCs as the other visible languages and saves the settings (the working language with them).
        /// </summary>
        internal static void StoreOtherVisibleLanguages(List<int> languagesJC)
        {
            Settings.Default.OtherVisibleLanguagesJC = string.Join(",", languagesJC ?? new List<int>());
            Settings.Default.Save();
        }

        private static Language GetLanguageByJC(CAKEEngine engine, int jc)
        {
            if (engine == null || jc == 0)
            {
                return null;
            }
            return engine.Languages.Values.FirstOrDefault(l => l.JC == jc);
        }
    }
}
