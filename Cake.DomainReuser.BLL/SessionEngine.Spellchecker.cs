namespace Cake.DomainReuser.BLL
{
    public partial class SessionEngine
    {
        private CakeDictionarySpellchecker cakeDictionarySpellchecker;

        /// <summary>
        /// The spell checker's dictionary made from this engine's vocabulary.
        /// </summary>
        public CakeDictionarySpellchecker CakeDictionarySpellchecker
        {
            get { return cakeDictionarySpellchecker ?? (cakeDictionarySpellchecker = new CakeDictionarySpellchecker(this)); }
        }
    }
}
