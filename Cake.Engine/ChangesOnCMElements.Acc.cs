using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// The differences found between the engine and the configuration-management side it is compared with. The
    /// ACC lists hold the term changes of the two metadata views (View1: the catalog, View2: the instances).
    /// </summary>
    public partial class ChangesOnCMElements
    {
        public List<KE> ACC_View1_NewTermsAddedInRshp { get; set; } = new List<KE>();

        public List<KE> ACC_View1_ExistingTermsAddedInRshp { get; set; } = new List<KE>();

        public Dictionary<Term, ModifiedCMElement> ACC_View1_ModifiedTerms { get; set; } = new Dictionary<Term, ModifiedCMElement>();

        public List<KE> ACC_View1_ExistingTermsDeletedFromRshp { get; set; } = new List<KE>();

        public List<KE> ACC_View1_DeletedTerms { get; set; } = new List<KE>();

        public List<KE> ACC_View2_NewTermsAddedInRshp { get; set; } = new List<KE>();

        public List<KE> ACC_View2_ExistingTermsAddedInRshp { get; set; } = new List<KE>();

        public Dictionary<Term, ModifiedCMElement> ACC_View2_ModifiedTerms { get; set; } = new Dictionary<Term, ModifiedCMElement>();

        public List<KE> ACC_View2_ExistingTermsDeletedFromRshp { get; set; } = new List<KE>();

        public List<KE> ACC_View2_DeletedTerms { get; set; } = new List<KE>();
    }
}
