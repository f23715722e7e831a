/*
 * Registers MediatR handlers from this assembly and from the assembly holding SesNextSession. It
 * also adds the SignalR services that the mapped notification hub depends on.
 */
using Quasator.Next.Infrastructure.Session;

namespace Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;

public static class MediatRExtensions
{
    public static IServiceCollection AddAppMediatR(this IServiceCollection services)
    {
        services.AddMediatR(cfg =>
        {
            cfg.RegisterServicesFromAssemblyContaining<Program>();
            cfg.RegisterServicesFromAssemblyContaining<SesNextSession>();
        });

        services.AddSignalR();

        return services;
    }
}
