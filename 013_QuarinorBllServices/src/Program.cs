/*
 * Builds and runs a Kestrel web host with the Startup class, listening on localhost at port 5000
 * unless the first argument gives another port.
 */
using Microsoft.AspNetCore.Hosting;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace Quarinor.Bll.Services
{
	public class Program
	{
		public static void Main(string[] args)
		{
			int port = 5000;
			if ((args != null) && (args.Length > 0))
			{
				// If the argument does not parse, TryParse sets port to 0.
				int.TryParse(args[0], out port);
			}
			var host = new WebHostBuilder()
				.UseKestrel()
				.UseContentRoot(Directory.GetCurrentDirectory())
				.UseIISIntegration()
				.UseStartup<Startup>()
				.UseApplicationInsights()
				.UseUrls($"http://localhost:{port}/")
				.Build();

			host.Run();
		}
	}
}
