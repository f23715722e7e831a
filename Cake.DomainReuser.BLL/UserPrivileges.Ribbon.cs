namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The privileges the main window's IMOLA variant shows its ribbon parts by.
    /// </summary>
    public partial class UserPrivileges
    {
        public bool CanManageUsers { get; set; }

        public bool CanManageInference { get; set; }

        public bool CanManageSettings { get; set; }

        public bool CanManagePatterns { get; set; }

        public bool CanManageOntologyVersion { get; set; }

        public bool CanManageAssetsStore { get; set; }

        public bool CanManageConceptualModel { get; set; }

        public bool CanManageLanguages { get; set; }

        public bool CanManageRelationShipsTypes { get; set; }

        public bool CanUseSVN { get; set; }

        public bool CanManageSVNChanges { get; set; }

        /// <summary>
        /// The user may register as a quality checker.
        /// </summary>
        public bool CanRegisterAsQC { get; set; }

        public bool CanValidateTerms { get; set; }
    }
}
