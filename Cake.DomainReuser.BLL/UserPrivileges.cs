namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// What a user may do in the knowledge manager's IMOLA variant; nothing until granted.
    /// </summary>
    public partial class UserPrivileges
    {
        /// <summary>
        /// The user may add and edit term tags.
        /// </summary>
        public bool CanManageTags { get; set; }
    }
}
