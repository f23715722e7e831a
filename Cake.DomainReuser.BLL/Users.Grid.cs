using System;
using System.Linq;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class Users
    {
        /// <summary>
        /// The saved users with a login (a blank user the form has not filled in yet is left out), by name.
        /// </summary>
        public UsersDataSet.UsersDataTable GetUsersForDataGridView()
        {
            UsersDataSet.UsersDataTable table = new UsersDataSet.UsersDataTable();
            foreach (User user in User.SavedUsers(Engine).Where(u => !string.IsNullOrEmpty(u.Login)).OrderBy(u => u.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                table.AddUsersRow(user);
            }
            return table;
        }

        /// <summary>
        /// A user may be deleted unless it is the user working now (myUser is set to it) or an administrator
        /// account (superUser is set to it).
        /// </summary>
        public bool ValidateDeleting(User user, ref User myUser, ref User superUser)
        {
            SessionEngine sessionEngine = Engine as SessionEngine;
            if (sessionEngine?.ActiveUser != null && string.Equals(sessionEngine.ActiveUser.Login, user.Login, StringComparison.OrdinalIgnoreCase))
            {
                myUser = user;
            }
            if (user.IsAdministrator)
            {
                superUser = user;
            }
            return myUser == null && superUser == null;
        }

        public bool DeleteUser(User user)
        {
            return user != null && user.Delete();
        }
    }
}
