using System;
using System.Data;
using Cake.IConnectionFactory;
using Privara.Licensing;
using Privara.Licensing.PrivaraLicenses;

namespace Quarinor.Licensing
{
    public static partial class LicenseChecker
    {
        /// <summary>
        /// Checks the Quarinor licence out of the licence source the Quarinor server gives (the licence server
        /// decides). With the licence the user administers the quality projects and may index when the semantic
        /// indexer's licence is there too; licenseInfo tells why the licence was refused.
        /// </summary>
        public static bool IsQuarinorValidLicense(string server, int port, bool showErrors, Version version, string licenseLevel, bool borrow, ref bool isXqsAdmin, ref bool canIndex, ref string licenseInfo)
        {
            RqsParameters rqsParameters = null;
            if (!GetRqsParameters(server, port, ref rqsParameters) || !FeatureManager.SetLicenseSource(rqsParameters.FlexLmLicenseSource, rqsParameters.FlexLmTimeout))
            {
                licenseInfo = "The Quarinor server gives no licence source.";
                return false;
            }

            FeatureManager manager = FeatureManager.CreateNew();
            try
            {
                manager.Lock(Licenses.FullQuarinorLicense.Key, version?.ToString(2));
                isXqsAdmin = true;
                try
                {
                    manager.Lock(Licenses.SemanticIndexerLicense.Key, version?.ToString(2));
                    canIndex = true;
                }
                catch (LicenseException)
                {
                    canIndex = false;
                }
                licenseInfo = Licenses.FullQuarinorLicense.Key;
                return true;
            }
            catch (LicenseException e)
            {
                licenseInfo = e.Message;
                manager.Dispose();
                return false;
            }
        }

        /// <summary>
        /// True when a connection to the quality database opens; errorMessage tells why not.
        /// </summary>
        public static bool IsQualityDbAccesible(ICakeConnections connectionFactory, bool showErrors, ref string errorMessage)
        {
            try
            {
                using (IDbConnection connection = connectionFactory.CreateConnection())
                {
                    connection.Open();
                }
                errorMessage = null;
                return true;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }
    }
}
