using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// A user's password, role and permission as the users form edits them; taking a saved user out of its engine.
    /// </summary>
    public partial class User
    {
        /// <summary>
        /// The password, ciphered.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// The role's text.
        /// </summary>
        public string Role { get; set; }

        public Permission Permission
        {
            get { return (Permission)PermissionLevel; }
            set { PermissionLevel = (int)value; }
        }

        /// <summary>
        /// Takes the user out of its engine's saved users and out of the users table of the engine's repository.
        /// </summary>
        /// <returns>Deleted? (false when it was not saved)</returns>
        public bool Delete()
        {
            if (Engine == null || !savedUsers.TryGetValue(Engine, out List<User> users))
            {
                return false;
            }
            lock (users)
            {
                bool removed = users.Remove(this);
                if (removed)
                {
                    State = CAKEElementState.Deleted;
                    Engine.DeleteRepositoryUser(this);
                }
                return removed;
            }
        }

        /// <summary>
        /// The saved users of an engine.
        /// </summary>
        public static List<User> SavedUsers(CAKEEngine Engine)
        {
            if (Engine == null || !savedUsers.TryGetValue(Engine, out List<User> users))
            {
                return new List<User>();
            }
            lock (users)
            {
                return users.ToList();
            }
        }
    }
}
