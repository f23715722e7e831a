using System.ServiceModel;
using Cake.ConnectionFactory.Proxy.Client.Remote;

namespace Cake.ConnectionFactory.Proxy.Client.Example
{
	/// <summary>
	/// The proxy service's table operations, each taking and giving the library's message contracts.
	/// </summary>
	[ServiceContract(Namespace = "http://tempuri.org/")]
	public interface IService
	{
		[OperationContract]
		CreateTableResponse CreateTable(CreateTableRequest request);

		[OperationContract]
		ExistsTableResponse ExistsTable(ExistsTableRequest request);

		[OperationContract]
		DropTableResponse DropTable(DropTableRequest request);
	}
}
