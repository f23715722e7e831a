namespace Cake.DomainReuser.BLL
{
    public partial class UserPrivileges
    {
        /// <summary>
        /// The user may edit the pivot terms (in the term details, read-only otherwise).
        /// </summary>
        public bool CanEditPivotTerms { get; set; }
    }
}
