namespace Cake.DomainReuser.BLL
{
    public partial class UserPrivileges
    {
        /// <summary>
        /// The user may consolidate the new terms (the term grid's consolidation entries).
        /// </summary>
        public bool AutoConsolidateNewTerms { get; set; }

        /// <summary>
        /// The user may import terms from an Excel book.
        /// </summary>
        public bool CanImportFromExcel { get; set; }

        /// <summary>
        /// The user may send terms to a quality checker to be validated.
        /// </summary>
        public bool CanSendTermsToValidate { get; set; }

        /// <summary>
        /// The user may add and change the translations of terms.
        /// </summary>
        public bool CanManageTranslations { get; set; }
    }
}
