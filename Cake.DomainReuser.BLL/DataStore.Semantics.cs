namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// The semantic items' repository, as the screens that list the relationship types name it (see Semantic).
        /// </summary>
        public SemanticRepository Semantics
        {
            get { return Semantic; }
        }
    }
}
