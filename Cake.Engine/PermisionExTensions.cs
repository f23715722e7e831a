using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    /// <summary>
    /// The texts the users form shows for the permissions.
    /// </summary>
    public static class PermisionExTensions
    {
        /// <summary>
        /// The text shown for a permission.
        /// </summary>
        public static string GetDisplayPermissionText(this Permission permission)
        {
            switch (permission)
            {
                case Permission.Read:
                    return "Read";
                case Permission.Write:
                    return "Read and write";
                case Permission.RequestToAdmin:
                    return "Request to administrator";
                case Permission.Administrator:
                    return "Administrator";
                default:
                    return "None";
            }
        }

        /// <summary>
        /// The texts of all permissions, in the enumeration's order (a role list's index is the permission).
        /// </summary>
        public static List<string> GetAvailablePermissions()
        {
            return Enum.GetValues(typeof(Permission)).Cast<Permission>().Select(p => p.GetDisplayPermissionText()).ToList();
        }

        /// <summary>
        /// The role's text when it names one of the permissions, else the permission's text.
        /// </summary>
        public static string GetDisplayPermissionText_Smart(this string role, Permission permission)
        {
            string available = GetAvailablePermissions().FirstOrDefault(p => string.Equals(p, role, StringComparison.OrdinalIgnoreCase));
            return available ?? permission.GetDisplayPermissionText();
        }
    }
}
