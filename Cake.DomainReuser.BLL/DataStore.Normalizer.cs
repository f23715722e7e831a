using System;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// Builds the indexer's normalizer again after the term changed (its name is compared without accents when
        /// the indexing removes them); false, with the error in the engine's error text, when it cannot be built.
        /// </summary>
        public bool RecreateNormalizer(Term term)
        {
            Exception exception;
            bool result = ReCreateIndexer(out exception);
            if (!result)
            {
                Engine._ErrorText = exception.Message;
            }
            return result;
        }
    }
}
