using Cake.DomainReuser.BLL;
using Cake.IConnectionFactory;

namespace Cake.Services.Core.DataModel
{
    /// <summary>
    /// Gives a session its engine once its licence is checked out.
    /// </summary>
    internal interface IEngineConnector
    {
        SessionEngine Connect(ServiceSession session, ICakeConnections connections, object featureManager);
    }
}
