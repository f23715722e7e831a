using System;
using System.Linq;
using System.Text;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The users the users form edits: kept as the engine's saved users, passwords ciphered as the form deciphers them.
    /// </summary>
    public partial class Users
    {
        /// <summary>
        /// The engine whose saved users these are.
        /// </summary>
        public CAKEEngine Engine { get; set; }

        /// <summary>
        /// A new user with no name or login, saved at once (the form fills it in, or deletes it on Cancel).
        /// </summary>
        public User InsertBlankUser()
        {
            User user = new User(Engine, string.Empty, string.Empty, string.Empty, string.Empty, false, false, false, string.Empty, string.Empty, 0, (int)Permission.None);
            user.Save(true, null);
            return user;
        }

        /// <summary>
        /// True when the values can be kept for the user: no other saved user has the same login (ignoring case)
        /// and the role names one of the permissions.
        /// </summary>
        public bool ValidateUsers(User user, string name, string login, string password, string confirmPassword, string role)
        {
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(login) || !string.Equals(password, confirmPassword, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            if (!PermisionExTensions.GetAvailablePermissions().Contains(role))
            {
                return false;
            }
            return !User.SavedUsers(Engine).Any(u => u != user && string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Writes the values into the user and saves it.
        /// </summary>
        public bool UpdateUser(User user, string name, string login, string password, string confirmPassword, Permission permission)
        {
            if (user == null || !string.Equals(password, confirmPassword, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            user.Name = name;
            user.Login = login;
            user.Password = CiphString(password);
            user.Permission = permission;
            user.Role = permission.GetDisplayPermissionText();
            return user.Save(true, null);
        }

        /// <summary>
        /// A new user with the values, saved; user is set to it.
        /// </summary>
        public bool InsertUser(string name, string login, string password, string confirmPassword, Permission permission, ref User user)
        {
            User newUser = InsertBlankUser();
            if (!UpdateUser(newUser, name, login, password, confirmPassword, permission))
            {
                newUser.Delete();
                return false;
            }
            user = newUser;
            return true;
        }

        /// <summary>
        /// The program's password cipher: each character's code plus its position, in hexadecimal.
        /// </summary>
        internal static string CiphString(string plainText)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < plainText.Length; i++)
            {
                result.Append((plainText[i] + i).ToString("X"));
            }
            return result.ToString();
        }
    }
}
