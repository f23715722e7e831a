using Cake.Engine;
using Cake.ThesaurusLibrary;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The data store's vocabulary: the thesaurus view over the engine's terms.
    /// </summary>
    public class Vocabulary
    {
        public Vocabulary(CAKEEngine engine)
        {
            ThesaurusRepository = new ThesaurusRepository(engine);
        }

        public ThesaurusRepository ThesaurusRepository { get; private set; }
    }
}
