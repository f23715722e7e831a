/*
 * Defines one named CORS policy that allows any origin, header and method. The name constant is
 * shared so that the pipeline and the exception handler apply the same policy.
 */
namespace Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;

public static class CorsExtensions
{
    public const string PolicyName = "SesNextIntegrityPolicy";

    public static IServiceCollection AddAppCors(this IServiceCollection services)
    {
        services.AddCors(options =>
        {
            options.AddPolicy(name: PolicyName, policy =>
            {
                policy.AllowAnyOrigin()
                    .AllowAnyHeader()
                    .AllowAnyMethod();
            });
        });

        return services;
    }
}
