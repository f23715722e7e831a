using Cake.Indexer;
using Cake.SpecialSentenceManager.UI.Bll;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private SpecialSentencesBl specialSentencesRepository;

        /// <summary>
        /// The engine's special sentences, through the data store's indexer (one on the engine when it has none).
        /// </summary>
        public SpecialSentencesBl SpecialSentencesRepository
        {
            get
            {
                return specialSentencesRepository ?? (specialSentencesRepository = new SpecialSentencesBl(
                    Indexer ?? new Cake.Indexer.Indexer(Engine, new IndexerConfiguration(Engine))));
            }
        }
    }
}
