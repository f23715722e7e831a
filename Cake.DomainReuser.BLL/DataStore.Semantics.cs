namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// The semantic items' repository (another name for Semantic).
        /// </summary>
        public SemanticRepository Semantics
        {
            get { return Semantic; }
        }
    }
}
