namespace Cake.DomainReuser.BLL
{
    public partial class UserPrivileges
    {
        /// <summary>
        /// The user may add and edit terms.
        /// </summary>
        public bool CanManageTerms { get; set; }
    }
}
