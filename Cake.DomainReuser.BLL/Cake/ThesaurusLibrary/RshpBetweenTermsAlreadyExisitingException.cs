using System;

namespace Cake.ThesaurusLibrary
{
    /// <summary>
    /// A thesaurus relationship asked for between two terms that it relates already.
    /// </summary>
    public class RshpBetweenTermsAlreadyExisitingException : Exception
    {
        public RshpBetweenTermsAlreadyExisitingException(string message)
            : base(message)
        {
        }
    }
}
