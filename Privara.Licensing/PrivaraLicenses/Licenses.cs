/*
 * Defines each licence level as a shared static instance that pairs an upper-case feature key with
 * a readable name, and gathers them all into AllLicenses so a level can be found from its key.
 * Code elsewhere works with these instances; the borrowing window, for example, reads Key and
 * Description from a level. Every level declared here must also be listed in AllLicenses, or a
 * lookup by its key finds nothing.
 */
using System.Collections.Generic;
using Privara.Licensing.UI;

namespace Privara.Licensing.PrivaraLicenses
{
    /// <summary>
    /// The licence levels of the Privara products. The key of a level is the feature checked out
    /// of the licence server.
    /// </summary>
    public static class Licenses
    {
        /// <summary>
        /// Static initializers run in textual order, so these fields are set before AllLicenses,
        /// declared after them, builds its list. Moving AllLicenses above them would fill it with
        /// nulls.
        /// </summary>
        public static readonly LicenseLevel TokenLicense = new LicenseLevel("PRIVARA_TOKEN", "Privara Token");

        public static readonly LicenseLevel RqsServerLicense = new LicenseLevel("RQS_SERVER", "RQS Server");
        public static readonly LicenseLevel RqsSynchroniserLicense = new LicenseLevel("RQS_SYNCHRONISER", "RQS Synchroniser");

        /// <summary>
        /// Products with two tiers get a Correctness level and a Full level, told apart only by the
        /// _CORRECTNESS or _FULL key suffix. The key string must match the feature name on the
        /// licence server exactly.
        /// </summary>
        public static readonly LicenseLevel CorrectnessQuarinorLicense = new LicenseLevel("QUARINOR_CORRECTNESS", "QUARINOR Correctness");
        public static readonly LicenseLevel FullQuarinorLicense = new LicenseLevel("QUARINOR_FULL", "QUARINOR Full");

        public static readonly LicenseLevel CorrectnessRatLicense = new LicenseLevel("RAT_CORRECTNESS", "RAT Correctness");
        public static readonly LicenseLevel FullRatLicense = new LicenseLevel("RAT_FULL", "RAT Full");
        /// <summary>
        /// The DOORS, Integrity and web service variants of RAT are separate levels with their own
        /// keys, not flags on the RAT levels.
        /// </summary>
        public static readonly LicenseLevel CorrectnessDoorsRatLicense = new LicenseLevel("RAT_DOORS_CORRECTNESS", "RAT for DOORS Correctness");
        public static readonly LicenseLevel FullDoorsRatLicense = new LicenseLevel("RAT_DOORS_FULL", "RAT for DOORS Full");
        public static readonly LicenseLevel CorrectnessIntegrityRatLicense = new LicenseLevel("RAT_INTEGRITY_CORRECTNESS", "RAT for Integrity Correctness");
        public static readonly LicenseLevel FullIntegrityRatLicense = new LicenseLevel("RAT_INTEGRITY_FULL", "RAT for Integrity Full");
        public static readonly LicenseLevel CorrectnessRatWsLicense = new LicenseLevel("RAT_WS_CORRECTNESS", "RAT Web Service Correctness");
        public static readonly LicenseLevel FullRatWsLicense = new LicenseLevel("RAT_WS_FULL", "RAT Web Service Full");
        /// <summary>
        /// RAT_TRAY has a single level, with no Correctness or Full split.
        /// </summary>
        public static readonly LicenseLevel TrayRatLicense = new LicenseLevel("RAT_TRAY", "RAT Tray");

        /// <summary>
        /// KM and KM_FULL are two distinct keys, and nothing here derives the Full level from the
        /// plain one.
        /// </summary>
        public static readonly LicenseLevel KnowledgeManagerLicense = new LicenseLevel("KM", "Knowledge Manager");
        public static readonly LicenseLevel KnowledgeManagerFullLicense = new LicenseLevel("KM_FULL", "Knowledge Manager Full");
        public static readonly LicenseLevel SemanticIndexerLicense = new LicenseLevel("SEMANTIC_INDEXER", "Semantic Indexer");
        public static readonly LicenseLevel ScalabilityTaskLicense = new LicenseLevel("SCALABILITY_TASK", "Scalability Task");
        public static readonly LicenseLevel CakeDevelopmentLicense = new LicenseLevel("CAKE_DEVELOPMENT", "CAKE Development");
        public static readonly LicenseLevel DbMigratorLicense = new LicenseLevel("DB_MIGRATOR", "DB Migrator");

        public static readonly LicenseLevel SesPortalServerLicense = new LicenseLevel("SES_PORTAL_SERVER", "SES Portal Server");
        public static readonly LicenseLevel SesClientLicense = new LicenseLevel("SES_CLIENT", "SES Client");

        /// <summary>
        /// Every level above, to find a level by its key.
        /// </summary>
        public static readonly IReadOnlyList<LicenseLevel> AllLicenses = new List<LicenseLevel>
        {
            TokenLicense, RqsServerLicense, RqsSynchroniserLicense, CorrectnessQuarinorLicense, FullQuarinorLicense,
            CorrectnessRatLicense, FullRatLicense, CorrectnessDoorsRatLicense, FullDoorsRatLicense,
            CorrectnessIntegrityRatLicense, FullIntegrityRatLicense, CorrectnessRatWsLicense, FullRatWsLicense,
            TrayRatLicense, KnowledgeManagerLicense, KnowledgeManagerFullLicense, SemanticIndexerLicense,
            ScalabilityTaskLicense, CakeDevelopmentLicense, DbMigratorLicense, SesPortalServerLicense, SesClientLicense
        };
    }
}
