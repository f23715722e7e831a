using System;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The code of a new suggestion (the engine's next element code).
        /// </summary>
        internal int NextSuggestionCode()
        {
            return NextCode();
        }

        private CakeIntegerDictionary<Special_Sentence> specialSentences;

        /// <summary>
        /// The engine's special sentences, by code.
        /// </summary>
        public CakeIntegerDictionary<Special_Sentence> SpecialSentences
        {
            get { return specialSentences ?? (specialSentences = new CakeIntegerDictionary<Special_Sentence>()); }
        }

        /// <summary>
        /// Adds a special sentence of the type under a new code.
        /// </summary>
        public Special_Sentence AddSpecialSentence(string Sentence, int TypeId)
        {
            Special_Sentence specialSentence = new Special_Sentence(this, NextCode(), Sentence, TypeId);
            SpecialSentences.Add(specialSentence.InternalCode, specialSentence);
            return specialSentence;
        }

        /// <summary>
        /// The engine's language that the screens name so (its word language); null when none is.
        /// </summary>
        public Language LanguageFromWordLanguage(string wordLanguage, bool ignoreCase)
        {
            return Languages.Values.FirstOrDefault(language => string.Equals(language.WordLanguage, wordLanguage, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
        }

        /// <summary>
        /// The engine's language of that name; null when none is.
        /// </summary>
        public Language LanguageFromName(string name, bool ignoreCase)
        {
            return Languages.Values.FirstOrDefault(language => string.Equals(language.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
        }
    }
}
