using Cake.Engine;

namespace Cake.ThesaurusLibrary
{
    /// <summary>
    /// An entry of the export's report-domain list: a top term (none for the placeholder entry).
    /// </summary>
    public class RootTermItem
    {
        public RootTermItem(string rootTermName, Term rootTerm)
        {
            RootTermName = rootTermName;
            RootTerm = rootTerm;
        }

        public string RootTermName { get; private set; }

        public Term RootTerm { get; private set; }
    }
}
