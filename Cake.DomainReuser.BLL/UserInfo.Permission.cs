using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class UserInfo
    {
        /// <summary>
        /// What the repository user may do: an administrator of the users table administers, any other user writes.
        /// </summary>
        public Permission Permission
        {
            get { return IsAdmin ? Permission.Administrator : Permission.Write; }
        }

        /// <summary>
        /// The user's role: the display text of its permission (as the users repository names a user's role).
        /// </summary>
        public string Role
        {
            get { return Permission.GetDisplayPermissionText(); }
        }
    }
}
