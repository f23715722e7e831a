using System.Linq;

namespace Cake.Engine
{
    public partial class Language
    {
        /// <summary>
        /// The language to work in: the one the given code names (its JC or its name) when there is one, else the
        /// working language, else the language most of its terms are in. The code is set to the chosen JC.
        /// </summary>
        public static Language GetLanguageWithRules(CAKEEngine Engine, ref string LanguageCode)
        {
            string code = LanguageCode;
            Language language = Engine.Languages.Values.FirstOrDefault(l => l.JC.ToString() == code || l.Name == code)
                ?? Engine.WorkingLanguage
                ?? Engine.Terms.Values.Where(t => t.Language != null).GroupBy(t => t.Language)
                    .OrderByDescending(g => g.Count()).Select(g => g.Key).FirstOrDefault();
            if (language != null)
            {
                LanguageCode = language.JC.ToString();
            }
            return language;
        }
    }
}
