using Cake.DomainReuser.BLL;
using Cake.IConnectionFactory;
using Cake.Services.Core.DataModel;

namespace Quasator.Next.Services.Tests;

/// <summary>
/// Stands where the licence server has granted the engine licence, for the test database only:
/// sessions on it get an engine built in memory; every other session goes through the licensed
/// connector, whose licence server refuses.
/// </summary>
internal sealed class GrantedEngineConnector : IEngineConnector
{
    private readonly IEngineConnector _licensed;
    private readonly string _grantedDatabase;

    public GrantedEngineConnector(IEngineConnector licensed, string grantedDatabase)
    {
        _licensed = licensed;
        _grantedDatabase = grantedDatabase;
    }

    public SessionEngine Connect(ServiceSession session, ICakeConnections connections, object featureManager)
        => session.DbName == _grantedDatabase
            ? new SessionEngine()
            : _licensed.Connect(session, connections, featureManager);
}
