using System;

namespace Cake.ThesaurusLibrary
{
    /// <summary>
    /// A thesaurus term was given a classification code another term of the thesaurus already has.
    /// </summary>
    public class ClassificationCodeAlreadyExistsInTheThesaususException : Exception
    {
        public ClassificationCodeAlreadyExistsInTheThesaususException(string message)
            : base(message)
        {
        }
    }
}
