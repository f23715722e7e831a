// Stand-in for DevExpress.XtraSpellChecker.SpellChecker: a checker for one culture whose custom
// dictionary holds the words it accepts.
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraSpellChecker
{
    public class SpellChecker
    {
        public CultureInfo Culture { get; set; } = CultureInfo.InvariantCulture;

        public HashSet<string> CustomDictionary { get; } = new HashSet<string>();
    }
}
