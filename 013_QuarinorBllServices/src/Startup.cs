using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using RALRIRO.Core.Controllers;

namespace Quarinor.Bll.Services
{
	/// <summary>
	/// Serves the controllers of this program and of RALRIRO.Core (/bingWallpaper) with MVC. The
	/// controllers keep their state in static members, so nothing else is registered. The Windows
	/// user of /session/windowsAuthentication comes from IIS through UseIISIntegration; without IIS
	/// the user has no name.
	/// </summary>
	public class Startup
	{
		public void ConfigureServices(IServiceCollection services)
		{
			services.AddMvc()
				.AddApplicationPart(typeof(Startup).Assembly)
				.AddApplicationPart(typeof(BingController).Assembly);
		}

		public void Configure(IApplicationBuilder app, IHostingEnvironment env)
		{
			app.UseMvc();
		}
	}
}
