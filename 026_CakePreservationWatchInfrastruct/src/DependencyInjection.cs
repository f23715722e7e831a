/*
 * Registers the infrastructure services with the dependency injection container and binds four
 * configuration sections to options types. Several interfaces get more than one implementation:
 * two alert candidate generators and four prioritization strategies. A consumer asking for
 * IEnumerable of such an interface receives all of them in registration order, while one asking
 * for a single instance gets the last one registered. Singleton and scoped lifetimes are mixed, so
 * a singleton must not depend on a scoped service, or scope validation fails.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Cake.PreservationWatch.Infrastructure.AI;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Infrastructure.Notifications;
using Domain.Repository.Artifact;
using Cake.PreservationWatch.Infrastructure.Repositories;
using Domain.Services.TextConverter;
using Cake.PreservationWatch.Infrastructure.Providers;
using Cake.PreservationWatch.Infrastructure.Plugins;
using Llm.Manager.BLL;
using Cake.PreservationWatch.Infrastructure.Notifications.Providers;
using Cake.PreservationWatch.Infrastructure.Analyzer;
using Infrastructure.RepositoryImplementation.Artifacts;
using Infrastructure.Services.TextConverter;
using Cake.PreservationWatch.Infrastructure.Configuration;
using Microsoft.Extensions.Hosting;
using Cake.PreservationWatch.Infrastructure.Analyzer.Strategies;
using Cake.PreservationWatch.Infrastructure.Configuration.AiServiceConfiguration;
using Cake.PreservationWatch.Infrastructure.OntologyService;
using Cake.PreservationWatch.Infrastructure.Configuration.OntologyEntities;
using Microsoft.Extensions.Options;


namespace Cake.PreservationWatch.Infrastructure
{
    public static class DependencyInjection
    {
        public static IServiceCollection AddInfrastructure(this IServiceCollection services, IConfiguration configuration)
        {
            
            // Registered by type only, so the container must be able to resolve both CAKEEngine
            // and DataStore for the constructor, or resolving CakeManager fails.
            services.AddSingleton<CakeManager>();

            // Each Configure call binds one named section to IOptions of that type; if a section
            // is absent, the options are default-constructed and no error is raised.
            services.Configure<PluginOptions>(configuration.GetSection("PluginOptions"));
            services.Configure<AiServiceOptions>(configuration.GetSection("AiService"));
            services.Configure<AnalyzerOptions>(configuration.GetSection("Analyzer"));
            services.Configure<OntologyMappingOptions>(configuration.GetSection("OntologyMapping"));
            
            // With both registered, a single IAlertCandidateGenerator resolves to
            // DeterministicCandidateGenerator, and the enumerable yields the LLM generator first.
            services.AddSingleton<IAlertCandidateGenerator, LlmCandidateGenerator>();
            services.AddSingleton<IAlertCandidateGenerator, DeterministicCandidateGenerator>();
            services.AddSingleton<IAiAnalysisService, AlertAnalysisOrchestrator>();
            // The order of these four lines is the order in which an enumerable of strategies is
            // returned.
            services.AddSingleton<IAlertPrioritizationStrategy, CriticalFormatStrategy>();
            services.AddSingleton<IAlertPrioritizationStrategy, KeywordSeverityStrategy>();
            services.AddSingleton<IAlertPrioritizationStrategy, VersionTransitionStrategy>();
            services.AddSingleton<IAlertPrioritizationStrategy, SupportExpiresStrategy>();
            services.AddSingleton<IAlertAnalyzerProcessor, AlertAnalyzerProcessor>();
            
            // As a scoped service, this must be resolved inside a scope, such as one created
            // through IServiceScopeFactory in background code.
            services.AddScoped<INotificationService, NotificationService>();
            services.AddSingleton<INotificationChannelProvider, EmailNotificationProvider>();
            
            services.AddScoped<IArtifactTypeRepository, ArtifactTypeRepository>();
            services.AddScoped<IAlertRepository, AlertRepository>();
            
            services.AddScoped<ITextConverterService,TextConverterService>();

            services.AddSingleton<ITechnologicalArtifactProvider, TechnologicalArtifactProvider>();

            services.AddScoped<IWatchProfileRepository, WatchProfileRepository>();
            services.AddScoped<IScraperRepository, ScrapperRepository>();

            services.AddScoped<IOntologyAlertService, OntologyAlertService>();
            services.AddScoped<PluginLoader>();
            services.AddScoped<ICrawlerManager, CrawlerManager>();
            
            

            // The same collection is returned so that registration calls can be chained.
            return services;
        }
    }
}
