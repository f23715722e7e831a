namespace Cake.DomainReuser.BLL
{
    public partial class UserPrivileges
    {
        /// <summary>
        /// The user may change the pivot language's terms and attributes.
        /// </summary>
        public bool CanManagePivot { get; set; }
    }
}
