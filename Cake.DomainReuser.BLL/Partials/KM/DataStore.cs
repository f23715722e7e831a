namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private Vocabulary vocabulary;

        /// <summary>
        /// The thesaurus view of the engine's terms.
        /// </summary>
        public Vocabulary Vocabulary
        {
            get { return vocabulary ?? (vocabulary = new Vocabulary(Engine)); }
        }
    }
}
