using System;
using System.ServiceModel;
using Cake.ConnectionFactory.Proxy.Client.Remote;

namespace Cake.ConnectionFactory.Proxy.Client.Example
{
	/// <summary>
	/// Hosts the proxy service on http://127.0.0.1:PORT/proxy (PORT the first argument, default 8849), then as a
	/// client creates, finds, creates again, drops and looks again for the table named by the second argument
	/// (default "terms") on one connection, printing each answer.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string address = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8849") + "/proxy";
			string table = args.Length > 1 ? args[1] : "terms";
			string connection = Guid.NewGuid().ToString();

			ServiceHost host = new ServiceHost(new TablesService());
			host.AddServiceEndpoint(typeof(IService), new BasicHttpBinding(), address);
			host.Open();
			ChannelFactory<IService> factory = new ChannelFactory<IService>(new BasicHttpBinding(), address);
			try
			{
				IService client = factory.CreateChannel();
				Console.WriteLine("Service on " + address + ", connection " + connection);
				Console.WriteLine("CreateTable " + table + ": " + client.CreateTable(new CreateTableRequest(connection, table, "System.Data.DataTable")).CreateTableResult);
				Console.WriteLine("ExistsTable " + table + ": " + client.ExistsTable(new ExistsTableRequest(connection, table)).ExistsTableResult);
				Console.WriteLine("CreateTable " + table + " again: " + client.CreateTable(new CreateTableRequest(connection, table, "System.Data.DataTable")).CreateTableResult);
				Console.WriteLine("DropTable " + table + ": " + client.DropTable(new DropTableRequest(connection, table)).DropTableResult);
				Console.WriteLine("ExistsTable " + table + ": " + client.ExistsTable(new ExistsTableRequest(connection, table)).ExistsTableResult);
				return 0;
			}
			finally
			{
				factory.Close();
				host.Close();
			}
		}
	}
}
