using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManager.PL.Thesaurus
{
    /// <summary>
    /// What the thesaurus views share: the name a view takes from the relationship type it shows.
    /// </summary>
    public static class General
    {
        /// <summary>
        /// The relationship type's name, which the terms counter of the view shows; null when no type is
        /// chosen (the counter then shows the count alone).
        /// </summary>
        public static string GetThesaurusViewNameForRSHPType(CAKEEngine engine, SemanticItem rshpType)
        {
            return rshpType?.NameFormat;
        }

        public static string GetThesaurusViewNameForRSHPType(DataStore dataStore, SemanticItem rshpType)
        {
            return GetThesaurusViewNameForRSHPType(dataStore?.Engine, rshpType);
        }
    }
}
