using Cake.DomainReuser.BLL;

namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        /// <summary>
        /// Whether the file lays the thesaurus out as a hierarchy of clusters (the TB-IMPORT format's indentation).
        /// </summary>
        public bool FormatHierarchycallyExtension(string fileName)
        {
            return HierarchicalThesaurusFile.IsHierarchical(fileName);
        }
    }
}
