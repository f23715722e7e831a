/*
 * Registers Swagger generation with a single "v1" document. It declares an API-key scheme read
 * from the X-Session-Id header and adds it as a document-wide requirement, so Swagger UI sends
 * that header on calls once a value is entered.
 */
using Microsoft.OpenApi.Models;

namespace Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;

public static class SwaggerExtensions
{
    public static IServiceCollection AddAppSwagger(this IServiceCollection services)
    {
        services.AddSwaggerGen(c =>
        {
            c.SwaggerDoc("v1", new OpenApiInfo { Title = "Ses Next API", Version = "v1" });

            c.AddSecurityDefinition("SessionId", new OpenApiSecurityScheme
            {
                Name = "X-Session-Id",
                In = ParameterLocation.Header,
                Type = SecuritySchemeType.ApiKey,
                Description = "Session ID obtained from /session/connect"
            });

            c.AddSecurityRequirement(new OpenApiSecurityRequirement
            {
                {
                    new OpenApiSecurityScheme
                    {
                        // The Id must match the name given to AddSecurityDefinition above, or the
                        // requirement will not link to the header scheme.
                        Reference = new OpenApiReference
                        {
                            Type = ReferenceType.SecurityScheme,
                            Id = "SessionId"
                        }
                    },
                    Array.Empty<string>()
                }
            });
        });

        return services;
    }
}
