namespace Cake.DomainReuser.BLL
{
    public partial class SessionEngine
    {
        /// <summary>
        /// Whether the session's inserts, updates, deletes and logins are audited (the program's EnableAudit setting).
        /// </summary>
        public bool AuditIUD { get; set; }

        /// <summary>
        /// Makes the engine's user with this login the active one; false when the engine has none.
        /// </summary>
        public new bool SetActiveUserFromLogin(string login)
        {
            base.SetActiveUserFromLogin(login);
            return ((Cake.Engine.CAKEEngine)this).ActiveUser != null;
        }
    }
}
