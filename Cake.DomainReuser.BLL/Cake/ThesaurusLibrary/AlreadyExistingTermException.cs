using System;

namespace Cake.ThesaurusLibrary
{
    /// <summary>
    /// A term that already stands in the thesaurus was given as a new synonym of another: the two are to be
    /// merged instead.
    /// </summary>
    public class AlreadyExistingTermException : Exception
    {
        public AlreadyExistingTermException(string message)
            : base(message)
        {
        }
    }
}
