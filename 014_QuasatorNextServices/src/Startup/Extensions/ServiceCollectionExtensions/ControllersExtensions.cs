/*
 * Registers MVC controllers and sets their JSON serialization. Property names are camelCase, and
 * enums are written and read as their names rather than numbers.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;

public static class ControllersExtensions
{
    public static IServiceCollection AddAppControllers(this IServiceCollection services)
    {
        services.AddControllers()
        .AddJsonOptions(options =>
        {
            options.JsonSerializerOptions.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
            options.JsonSerializerOptions.Converters.Add(new JsonStringEnumConverter());
        });

        return services;
    }
}
