namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A row of the users table.
    /// </summary>
    public partial class UserInfo
    {
        public int InternalCode { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The name the user logs in with: the repository user's name.
        /// </summary>
        public string Login
        {
            get { return Name; }
        }
        public bool IsAdmin { get; set; }
        public int? SecurityProfileId { get; set; }

        /// <summary>
        /// What the user may do in the knowledge manager's IMOLA variant.
        /// </summary>
        public UserPrivileges Privileges { get; } = new UserPrivileges();
    }
}
