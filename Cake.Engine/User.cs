using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// A user of an engine (the person a session works for), known by login within a domain.
    /// Saved users are kept per engine and found again by login.
    /// </summary>
    public partial class User : CAKEElement
    {
        /// <summary>
        /// The saved users of each engine
        /// </summary>
        private static readonly ConditionalWeakTable<CAKEEngine, List<User>> savedUsers = new ConditionalWeakTable<CAKEEngine, List<User>>();

        public User(CAKEEngine Engine, string Login, string Name, string FullName, string Domain, bool IsAdministrator, bool IsWindowsUser,
            bool Disabled, string Email, string Comments, int Privileges, int Permission)
            : base(Engine, 0)
        {
            this.Login = Login;
            this.Name = Name;
            this.FullName = FullName;
            this.Domain = Domain;
            this.IsAdministrator = IsAdministrator;
            this.IsWindowsUser = IsWindowsUser;
            this.Disabled = Disabled;
            this.Email = Email;
            this.Comments = Comments;
            this.PrivilegeFlags = Privileges;
            this.PermissionLevel = Permission;
        }

        public string Login { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }

        public string Domain { get; set; }

        public bool IsAdministrator { get; set; }

        public bool IsWindowsUser { get; set; }

        public bool Disabled { get; set; }

        public string Email { get; set; }

        public string Comments { get; set; }

        public int PrivilegeFlags { get; set; }

        public int PermissionLevel { get; set; }

        /// <summary>
        /// Keeps the user among the engine's saved users (a new user gets the next free code) and writes it to the users
        /// table of the engine's repository.
        /// </summary>
        /// <param name="Commit">Commit at once</param>
        /// <param name="Transaction">Transaction to save in (none for the engine in memory)</param>
        /// <returns>Saved?</returns>
        public bool Save(bool Commit, object Transaction)
        {
            if (Engine == null)
            {
                return false;
            }
            List<User> users = savedUsers.GetValue(Engine, e => new List<User>());
            lock (users)
            {
                if (!users.Contains(this))
                {
                    InternalCode = users.Count == 0 ? 1 : users.Max(u => u.InternalCode) + 1;
                    users.Add(this);
                }
            }
            State = CAKEElementState.Loaded;
            Engine.SaveRepositoryUser(this);
            return true;
        }

        /// <summary>
        /// The saved user of an engine with a login (compared ignoring case), or null.
        /// </summary>
        public static User FromLogin(CAKEEngine Engine, string Login)
        {
            if (Engine == null || !savedUsers.TryGetValue(Engine, out List<User> users))
            {
                return null;
            }
            lock (users)
            {
                return users.FirstOrDefault(u => String.Equals(u.Login, Login, StringComparison.OrdinalIgnoreCase));
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
