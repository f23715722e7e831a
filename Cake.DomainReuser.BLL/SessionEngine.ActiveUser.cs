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

        /// <summary>
        /// The directory account the session works for (DOMAIN\name): its name is the part after the domain.
        /// </summary>
        public void SetActiveADUser(string adUser)
        {
            int separator = adUser == null ? -1 : adUser.LastIndexOf('\\');
            SetActiveADUser(adUser, separator >= 0 ? adUser.Substring(separator + 1) : adUser);
        }

        /// <summary>
        /// The artifacts the translations of the other languages are read from; the repository schema holds no
        /// artifacts, so a session on it has none to load.
        /// </summary>
        public void LoadArtifactsForMultiLanguageTranslations()
        {
        }
    }
}
