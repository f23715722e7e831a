namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// A metadata of the metadata catalog: a root of the catalog's hierarchy (its values stand below it). False
        /// while the engine has no metadata catalog.
        /// </summary>
        public bool IsMetadata
        {
            get { return Engine != null && Engine.SCM_TermIsRootOfAcc_MetadataCatalog(this); }
        }
    }

    public partial class CAKEEngine
    {
        internal bool SCM_TermIsRootOfAcc_MetadataCatalog(Term Term)
        {
            return semantics_Acc_MetadataCatalog != null && SCM_TermIsRoot(semantics_Acc_MetadataCatalog, Term);
        }
    }
}
