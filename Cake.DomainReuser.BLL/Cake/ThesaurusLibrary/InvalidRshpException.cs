using System;

namespace Cake.ThesaurusLibrary
{
    /// <summary>
    /// A thesaurus relationship that cannot be: a term related to itself, or to one of its own ascendants.
    /// </summary>
    public class InvalidRshpException : Exception
    {
        public InvalidRshpException(string message)
            : base(message)
        {
        }
    }
}
