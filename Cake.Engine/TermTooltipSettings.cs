using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cake.Engine
{
    /// <summary>
    /// What a term's tooltip shows in the thesaurus (parents, children, synonyms, head term, classifier, notes,
    /// composition parents and children, translations): flags kept as "name=true|false" lines in the settings file
    /// (<see cref="GenericLog.GetTooltipSettingsFromTermFileName"/>); a flag the file does not hold is shown. The flags
    /// are read once and kept until <see cref="ClearTermToolTipSettingCache"/>.
    /// </summary>
    public static class TermTooltipSettings
    {
        private static readonly object myLock = new object();
        private static Dictionary<string, bool> cache;

        public static bool ShowParents() { return Get("Parents"); }
        public static bool ShowChildTerms() { return Get("Children"); }
        public static bool ShowCompositionParents() { return Get("CompositionParents"); }
        public static bool ShowCompositionChildTerms() { return Get("CompositionChildren"); }
        public static bool ShowSynonyms() { return Get("Synonyms"); }
        public static bool ShowHeaderTerm() { return Get("HeaderTerm"); }
        public static bool ShowClassifier() { return Get("Classifier"); }
        public static bool ShowScopeNote() { return Get("ScopeNote"); }
        public static bool ShowHistoryNote() { return Get("HistoryNote"); }
        public static bool ShowSourcesNote() { return Get("SourcesNote"); }
        public static bool ShowTranslations() { return Get("Translations"); }

        public static bool SaveParents(bool value) { return Save("Parents", value); }
        public static bool SaveChildren(bool value) { return Save("Children", value); }
        public static bool SaveCompositionParents(bool value) { return Save("CompositionParents", value); }
        public static bool SaveCompositionChildren(bool value) { return Save("CompositionChildren", value); }
        public static bool SaveSynonyms(bool value) { return Save("Synonyms", value); }
        public static bool SaveHeaderTerm(bool value) { return Save("HeaderTerm", value); }
        public static bool SaveClassifier(bool value) { return Save("Classifier", value); }
        public static bool SaveScopeNote(bool value) { return Save("ScopeNote", value); }
        public static bool SaveHistoryNote(bool value) { return Save("HistoryNote", value); }
        public static bool SaveSourcesNote(bool value) { return Save("SourcesNote", value); }
        public static bool SaveShowTranslations(bool value) { return Save("Translations", value); }

        /// <summary>
        /// Drops the flags read, so the next tooltip reads the file again.
        /// </summary>
        public static void ClearTermToolTipSettingCache()
        {
            lock (myLock)
            {
                cache = null;
            }
        }

        private static bool Get(string name)
        {
            lock (myLock)
            {
                if (cache == null)
                {
                    cache = Read();
                }
                bool value;
                return !cache.TryGetValue(name, out value) || value;
            }
        }

        /// <summary>
        /// Writes the flag into the file (the other flags stay as the file holds them); false when the file cannot be
        /// written. The flags read before stay until the cache is cleared.
        /// </summary>
        private static bool Save(string name, bool value)
        {
            lock (myLock)
            {
                try
                {
                    Dictionary<string, bool> settings = Read();
                    settings[name] = value;
                    File.WriteAllLines(GenericLog.GetTooltipSettingsFromTermFileName(),
                        settings.Select(setting => setting.Key + "=" + (setting.Value ? "true" : "false")));
                    return true;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    GenericLog.GetInstance().WriteException(ex);
                    return false;
                }
            }
        }

        private static Dictionary<string, bool> Read()
        {
            var settings = new Dictionary<string, bool>();
            string file = GenericLog.GetTooltipSettingsFromTermFileName();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int separator = line.IndexOf('=');
                    bool value;
                    if (separator > 0 && bool.TryParse(line.Substring(separator + 1).Trim(), out value))
                    {
                        settings[line.Substring(0, separator).Trim()] = value;
                    }
                }
            }
            return settings;
        }
    }
}
