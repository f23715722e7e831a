using Quarinor.Licensing.Server;

namespace Quarinor.Licensing
{
    /// <summary>
    /// The parameters the SES server keeps for one repository database: where it is, how to log in,
    /// and the licence source that serves it.
    /// </summary>
    public partial class RqsParameters
    {
        public string FlexLmLicenseSource { get; set; }

        public QuarinorDbType RqsDbType { get; set; }

        public string RqsDbServer { get; set; }

        public string RqsDbName { get; set; }

        public string RqsDbUser { get; set; }

        public string RqsDbPassword { get; set; }

        public bool RqsDbUseWindowsAuthentication { get; set; }

        public int IndexingConfigurationId { get; set; }

        public int RetrievalConfigurationId { get; set; }

        public int? FlexLmTimeout { get; set; }

        public int RqsDbConnectionId { get; set; }
    }
}
