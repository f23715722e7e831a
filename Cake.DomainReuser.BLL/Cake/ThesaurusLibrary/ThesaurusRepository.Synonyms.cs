using System.Linq;
using Cake.Engine;

namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        /// <summary>
        /// The thesaurus's terms that are synonyms of another term, by code.
        /// </summary>
        public CakeIntegerDictionary<Term> SynonymsTerms
        {
            get
            {
                CakeIntegerDictionary<Term> result = new CakeIntegerDictionary<Term>();
                foreach (Term term in AllTerms().Values.Where(term => term.IsSynonym))
                {
                    result.Add(term.InternalCode, term);
                }
                return result;
            }
        }
    }
}
