using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.IConnectionFactory;
using Privara.Licensing;

namespace Cake.Services.Core.DataModel
{
    /// <summary>
    /// Checks the global engine licence out of the licence server, then opens the session's engine.
    /// A refused licence throws a LicenseException.
    /// </summary>
    internal class LicensedEngineConnector : IEngineConnector
    {
        public SessionEngine Connect(ServiceSession session, ICakeConnections connections, object featureManager)
        {
            FeatureManager manager = featureManager as FeatureManager ?? FeatureManager.CreateNew();
            manager.Lock(CAKEEngine.GlobalLicense, CAKEEngine.GlobalLicenseVersion);

            // The engine holds its elements in memory; the routes that read the repository's
            // elements load them into it.
            return new SessionEngine();
        }
    }
}
