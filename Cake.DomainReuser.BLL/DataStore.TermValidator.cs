namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private TermValidator termValidator;

        /// <summary>
        /// The checks of a term about to be added, over the vocabulary.
        /// </summary>
        public TermValidator TermValidator
        {
            get { return termValidator ?? (termValidator = new TermValidator(Vocabulary)); }
        }
    }
}
