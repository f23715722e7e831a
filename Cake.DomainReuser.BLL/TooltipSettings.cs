using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The thesaurus' settings files: one "name=value" line per setting (the web search engines and their
    /// addresses, the web search options); a file not there holds none.
    /// </summary>
    public static class TooltipSettings
    {
        /// <summary>
        /// The setting's value; null when the file does not hold it.
        /// </summary>
        public static string GetSetting(string fileName, string name)
        {
            string value;
            return Read(fileName).TryGetValue(name, out value) ? value : null;
        }

        public static void SetSetting(string fileName, string name, string value)
        {
            SortedDictionary<string, string> settings = Read(fileName);
            settings[name] = value;
            Write(fileName, settings);
        }

        public static void DeleteSetting(string fileName, string name)
        {
            SortedDictionary<string, string> settings = Read(fileName);
            if (settings.Remove(name))
            {
                Write(fileName, settings);
            }
        }

        internal static SortedDictionary<string, string> Read(string fileName)
        {
            var settings = new SortedDictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            if (File.Exists(fileName))
            {
                foreach (string line in File.ReadAllLines(fileName).Where(line => line.Contains("=")))
                {
                    int separator = line.IndexOf('=');
                    settings[line.Substring(0, separator)] = line.Substring(separator + 1);
                }
            }
            return settings;
        }

        private static void Write(string fileName, SortedDictionary<string, string> settings)
        {
            File.WriteAllLines(fileName, settings.Select(setting => setting.Key + "=" + setting.Value));
        }
    }

    /// <summary>
    /// The web search engines the thesaurus searches a term in: name and address, in name order.
    /// </summary>
    public static class ThesaurusWebSearchBrowsers
    {
        public static SortedDictionary<string, string> GetBrowsers(string fileName)
        {
            return TooltipSettings.Read(fileName);
        }
    }

    /// <summary>
    /// What a term's web search takes besides the term: its children, its parents, its synonyms (settings of the
    /// file given; off when not set).
    /// </summary>
    public class ThesaurusWebSearchOptions
    {
        private readonly string fileName;

        public ThesaurusWebSearchOptions(string fileName)
        {
            this.fileName = fileName;
            Reload();
        }

        public bool IncludeChildren { get; set; }
        public bool IncludeParents { get; set; }
        public bool IncludeSynonyms { get; set; }

        public void Reload()
        {
            IncludeChildren = IsSet("WebSearchIncludeChildren");
            IncludeParents = IsSet("WebSearchIncludeParents");
            IncludeSynonyms = IsSet("WebSearchIncludeSynonyms");
        }

        private bool IsSet(string name)
        {
            bool value;
            return bool.TryParse(TooltipSettings.GetSetting(fileName, name), out value) && value;
        }

        public void Save()
        {
            TooltipSettings.SetSetting(fileName, "WebSearchIncludeChildren", IncludeChildren.ToString());
            TooltipSettings.SetSetting(fileName, "WebSearchIncludeParents", IncludeParents.ToString());
            TooltipSettings.SetSetting(fileName, "WebSearchIncludeSynonyms", IncludeSynonyms.ToString());
        }
    }
}
