// Stand-in for the Active Directory host: the directory's entries (groups, users, computers) come from a plain
// file, one per line "kind;distinguished name;name" (kind: group, user or computer; '#' starts a comment). The file
// is the one AD_STANDIN_CONFIG names, else activedirectory.txt in the working directory; without it the
// directory is empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ActiveDirectory.StandIn
{
    public static class DirectoryStandIn
    {
        public const string ConfigVariable = "AD_STANDIN_CONFIG";

        /// <summary>
        /// The entries of the kind whose name contains the text (ignoring case; '*' or an empty text: all), by
        /// distinguished name.
        /// </summary>
        public static Dictionary<string, string> Find(string kind, string text)
        {
            string filter = (text ?? string.Empty).Replace("*", string.Empty).Trim();
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string[] entry in Entries().Where(e => string.Equals(e[0], kind, StringComparison.OrdinalIgnoreCase)))
            {
                if (entry[2].IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0 && !result.ContainsKey(entry[1]))
                {
                    result.Add(entry[1], entry[2]);
                }
            }
            return result;
        }

        private static IEnumerable<string[]> Entries()
        {
            string path = Environment.GetEnvironmentVariable(ConfigVariable);
            if (string.IsNullOrEmpty(path))
            {
                path = "activedirectory.txt";
            }
            if (!File.Exists(path))
            {
                yield break;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string trimmed = line.Trim();
                if (trimmed.Length == 0 || trimmed.StartsWith("#"))
                {
                    continue;
                }
                string[] fields = trimmed.Split(';').Select(f => f.Trim()).ToArray();
                if (fields.Length >= 3)
                {
                    yield return fields;
                }
            }
        }
    }
}
