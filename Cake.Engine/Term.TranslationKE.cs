using System.Linq;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// The thesaurus element of the term's translation in that language; null when the term has no translation
        /// there or the translation is in no relationship of the thesaurus.
        /// </summary>
        public KE GetTranslationKE(Language language)
        {
            Term translation = GetTranslationTerm(language);
            return translation == null ? null : translation.MyKEsInSCM().FirstOrDefault();
        }
    }
}
