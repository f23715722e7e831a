using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Cake.ConnectionFactory.Proxy.Client.Remote;

namespace Cake.ConnectionFactory.Proxy.Client.Example
{
	/// <summary>
	/// The host's part of the proxy: the tables of each connection, kept in a DataSet per connection GUID. A table
	/// is created once, with its type name, and dropped once.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
	public class TablesService : IService
	{
		private readonly Dictionary<string, DataSet> connections = new Dictionary<string, DataSet>();

		public CreateTableResponse CreateTable(CreateTableRequest request)
		{
			DataSet tables = TablesOf(request.connectionGuid);
			bool created = !tables.Tables.Contains(request.tableName);
			if (created)
			{
				tables.Tables.Add(request.tableName).ExtendedProperties["typeName"] = request.typeName;
			}
			return new CreateTableResponse(created, request.connectionGuid);
		}

		public ExistsTableResponse ExistsTable(ExistsTableRequest request)
		{
			return new ExistsTableResponse(TablesOf(request.connectionGuid).Tables.Contains(request.tableName), request.connectionGuid);
		}

		public DropTableResponse DropTable(DropTableRequest request)
		{
			DataSet tables = TablesOf(request.connectionGuid);
			bool dropped = tables.Tables.Contains(request.tableName);
			if (dropped)
			{
				tables.Tables.Remove(request.tableName);
			}
			return new DropTableResponse(dropped, request.connectionGuid);
		}

		private DataSet TablesOf(string connectionGuid)
		{
			if (!connections.TryGetValue(connectionGuid, out DataSet tables))
			{
				connections[connectionGuid] = tables = new DataSet(connectionGuid);
			}
			return tables;
		}
	}
}
