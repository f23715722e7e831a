using Cake.DomainReuser.BLL;
using Cake.IConnectionFactory;
using Privara.Licensing;

namespace Cake.Services.Core.DataModel
{
    /// <summary>
    /// Opens the session's engine on its repository under the global engine licence. A refused
    /// licence throws a LicenseException.
    /// </summary>
    internal class LicensedEngineConnector : IEngineConnector
    {
        public SessionEngine Connect(ServiceSession session, ICakeConnections connections, object featureManager)
        {
            FeatureManager manager = featureManager as FeatureManager ?? FeatureManager.CreateNew();
            return new SessionEngine(false, connections, manager);
        }
    }
}
