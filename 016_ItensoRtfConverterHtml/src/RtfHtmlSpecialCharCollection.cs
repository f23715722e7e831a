/*
 * Maps special-character kinds to HTML replacement text and round-trips that map through a
 * comma-separated "Kind=text" settings string. LoadSettings parses such a string into the
 * dictionary, and GetSettings writes the current entries back out in the same format.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Itenso.Rtf.Converter.Html
{
    public class RtfHtmlSpecialCharCollection : Dictionary<RtfVisualSpecialCharKind, String>
    {
        #region Ctors

        public RtfHtmlSpecialCharCollection()
        {
        }

        public RtfHtmlSpecialCharCollection(string settings)
        {
            LoadSettings(settings);
        }

        #endregion // Ctors

        #region methods

        public void LoadSettings(string settings)
        {
            // Loading replaces, rather than merges with, any existing entries; a null or empty
            // string leaves the collection empty.
            Clear();
            if (string.IsNullOrEmpty(settings))
            {
                return;
            }
            var punctuationSettings = settings.Split(new char[] { ',' });
            foreach (string punctuationSetting in punctuationSettings)
            {
                var parts = punctuationSetting.Split(new char[] { '=' });
                // Only pieces with exactly one '=' are used, so "Kind=a=b" or a piece with no '='
                // is silently skipped.
                if (parts.Length == 2)
                {
                    // An unknown kind name makes Enum.Parse throw, and a kind repeated in the
                    // string makes Add throw.
                    var kind = (RtfVisualSpecialCharKind)Enum.Parse(typeof(RtfVisualSpecialCharKind), parts[0]);
                    this.Add(kind, parts[1]);
                }
            }
        }

        public string GetSettings()
        {
            if (Count == 0)
            {
                return string.Empty;
            }
            var stringBuilder = new StringBuilder();
            foreach (var kind in this.Keys)
            {
                // A comma goes before every entry but the first, matching the separator
                // LoadSettings splits on.
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(',');
                }
                stringBuilder.Append(Enum.GetName(typeof(RtfVisualSpecialCharKind), kind));
                stringBuilder.Append('=');
                stringBuilder.Append(this[kind]);
            }
            return stringBuilder.ToString();
        }
        #endregion
    }
}
