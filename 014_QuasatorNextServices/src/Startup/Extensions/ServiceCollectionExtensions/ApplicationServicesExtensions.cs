/*
 * Registers the application's repositories, services and managers with the dependency injection
 * container and binds two options classes from configuration. AddApplicationServices is the single
 * public entry point. It binds the options, then calls one private helper per feature group, each
 * inside its own StartupTimer step, and returns the same collection. The helpers share no state
 * beyond the collection they add to. Most registrations are scoped; the entity mapping types and
 * the property group configuration manager are singletons. No service type is added by two groups,
 * so the order of the group calls does not change which implementation resolves.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Infrastructure.Repositories;
using Domain.Entity;
using Domain.Mapper.Workproduct;
using Domain.Repository.Artifact;
using Domain.Repository.Artifacts;
using Domain.Repository.Cake;
using Domain.Repository.Cake.Ontology;
using Domain.Repository.Mappeable.Document;
using Domain.Repository.Quality;
using Domain.Repository.Security;
using Domain.Repository.Traceability;
using Domain.Services.Mappeable;
using Domain.Services.Measurement;
using Domain.Services.Stats;
using Domain.Services.Traceability;
using Domain.Services.Workproduct;
using Domain.Services.PropertiesGlossary;
using Domain.Services.TextConverter;
using Infrastructure.Entity;
using Infrastructure.RepositoryImplementation.Artifacts;
using Infrastructure.RepositoryImplementation.Cake;
using Infrastructure.RepositoryImplementation.Cake.Ontology;
using Infrastructure.RepositoryImplementation.Measures;
using Infrastructure.RepositoryImplementation.Mappeable.Document;
using Infrastructure.RepositoryImplementation.Quality;
using Infrastructure.RepositoryImplementation.Security;
using Infrastructure.RepositoryImplementation.Traceability;
using Infrastructure.Services.Mappeable;
using Infrastructure.Services.PropertiesGlossary;
using Infrastructure.Services.Stats;
using Infrastructure.Services.Traceability;
using Domain.Services.EngineeringProject;
using Infrastructure.Services.EngineeringProject;
using Infrastructure.Services.TextConverter;
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Domain.Services.Document;
using Quasator.Next.Domain.Services.Llm;
using Quasator.Next.Domain.Services.Logger;
using Quasator.Next.Domain.Services.Measures;
using Quasator.Next.Domain.Services.Preservation;
using Quasator.Next.Domain.Services.Properties;
using Quasator.Next.Domain.Services.Quality;
using Quasator.Next.Domain.Services.Quiz;
using Quasator.Next.Domain.Services.Searcher;
using Quasator.Next.Domain.Services.TechnicalManagement;
using Quasator.Next.Domain.Services.Versions;
using Quasator.Next.Infrastructure.Managers;
using Quasator.Next.Infrastructure.Managers.Quality;
using Quasator.Next.Infrastructure.Services;
using Quasator.Next.Infrastructure.Services.Document;
using Quasator.Next.Infrastructure.Services.Measures;
using Quasator.Next.Infrastructure.Services.Quality;
using Quasator.Next.Infrastructure.Services.Quiz;
using Quasator.Next.Infrastructure.Services.Sherlock;
using Quasator.Next.Infrastructure.Services.Sherlock.Context;
using Quasator.Next.Infrastructure.Services.Sherlock.Plugins;
using Quasator.Next.Infrastructure.Services.TechnicalManagement;
using Quasator.Next.Infrastructure.Services.Versions;
using Domain.Services.Version;
using Infrastructure.Services.Version;
using Quasator.Next.Infrastructure.Utils;

namespace Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;

/// <summary>
/// Every helper uses plain Add rather than TryAdd, so calling AddApplicationServices twice would
/// register each service twice, and a single-instance resolve would then return the later copy.
/// </summary>
public static class ApplicationServicesExtensions
{
    public static IServiceCollection AddApplicationServices(
        this IServiceCollection services,
        IConfiguration configuration)
    {
        // Configure only records the binding. The section is read when the options value is first
        // requested, and a missing section leaves the options at their default values instead of
        // failing at startup.
        services.Configure<AiServiceOptions>(configuration.GetSection("AiService"));
        // Bound the same way, from the TechnicalManagement section, and read through the options
        // system on first request.
        services.Configure<TechnicalManagementSettings>(configuration.GetSection("TechnicalManagement"));

        // Each using block disposes the step returned by StartupTimer.Step as soon as its helper
        // returns, so each step covers exactly one group. Registration only records descriptors,
        // so the registered constructors do not run inside these steps, except for the instance
        // created in AddPropertyGroupConfiguration.
        using (StartupTimer.Step("DI: Cake repositories"))
            AddCakeRepositories(services);

        using (StartupTimer.Step("DI: Document services"))
            AddDocumentServices(services);

        using (StartupTimer.Step("DI: Traceability services"))
            AddTraceabilityServices(services);

        using (StartupTimer.Step("DI: Security services"))
            AddSecurityServices(services);

        using (StartupTimer.Step("DI: General services"))
            AddGeneralServices(services);

        using (StartupTimer.Step("DI: Alert services"))
            AddAlertServices(services);

        using (StartupTimer.Step("DI: LLM services"))
            AddLlmServices(services);

        using (StartupTimer.Step("DI: Entity mapping"))
            AddEntityMapping(services);

        using (StartupTimer.Step("DI: Engineering project services"))
            AddEngineeringProjectServices(services);

        using (StartupTimer.Step("DI: Quality services"))
            AddQualityServices(services);

        using (StartupTimer.Step("DI: Quiz services"))
            AddQuizServices(services);

        using (StartupTimer.Step("DI: Search services"))
            AddSearchServices(services);

        using (StartupTimer.Step("DI: Property group configuration (eager singleton)"))
            AddPropertyGroupConfiguration(services);

        using (StartupTimer.Step("DI: Version services"))
            AddVersionServices(services);

        using (StartupTimer.Step("DI: Access level services"))
            AddAccessLevelServices(services);

        using (StartupTimer.Step("DI: TechnicalManagement services"))
            AddTechnicalManagementServices(services);

        // Returning the same collection lets the caller chain further registrations.
        return services;
    }

    /// <summary>
    /// Scoped lifetime gives each DI scope its own repository instance, shared by every service
    /// resolved within that scope.
    /// </summary>
    private static void AddCakeRepositories(IServiceCollection services)
    {
        services.AddScoped<IPropertyRepository, PropertyRepository>();
        services.AddScoped<IArtifactTypeRepository, ArtifactTypeRepository>();
        services.AddScoped<IArtifactRepository, ArtifactRepository>();
        services.AddScoped<IGrammaticalRepository, GrammaticalRepository>();
        services.AddScoped<ITermRepository, TermRepository>();
        services.AddScoped<IMeasuresRepository, MeasuresRepository>();
        // The global:: prefix is needed for the same namespace clash, because a bare Domain or
        // Infrastructure would bind to the Quasator.Next namespaces.
        services.AddScoped<global::Domain.Services.TechnicalManagement.ITechnicalManagementRepository, global::Infrastructure.RepositoryImplementation.TechnicalManagement.TechnicalManagementRepository>();
    }

    private static void AddTechnicalManagementServices(IServiceCollection services)
    {
        services.AddScoped<ITechnicalManagementService, TechnicalManagementService>();
    }

    private static void AddVersionServices(IServiceCollection services)
    {
        services.AddScoped<IVersionService, VersionService>();
        services.AddScoped<IWorkproductVersionService, WorkproductVersionService>();
    }

    private static void AddDocumentServices(IServiceCollection services)
    {
        services.AddScoped<IWorkproductRepository, WorkproductRepository>();
        services.AddScoped<IModuleRepository, ModuleRepository>();
        // ISearchService here is a different interface from ISearcherService in AddSearchServices,
        // and each has exactly one registration.
        services.AddScoped<ISearchService, SearchService>();
        services.AddScoped<ICapabilitiesService, CapabilitiesService>();
        services.AddScoped<IRichTextService, RichTextService>();
        services.AddScoped<IWorkproductMappingService, WorkproductMappingService>();
        services.AddScoped<IConnectionService, ConnectionService>();
        services.AddScoped<IDocumentPropertiesService, DocumentPropertiesService>();
        services.AddScoped<IModuleConfigurationRepository, ModuleConfigurationRepository>();
    }

    private static void AddTraceabilityServices(IServiceCollection services)
    {
        services.AddScoped<ITraceabilityProjectRepository, TraceabilityProjectRepository>();
        services.AddScoped<ITraceabilityModuleRepository, TraceabilityModuleRepository>();
        services.AddScoped<ITracesRepository, TracesRepository>();
        services.AddScoped<IImpactAnalysisService, ImpactAnalysisService>();
        services.AddScoped<IOrphansService, OrphansService>();
    }

    private static void AddSecurityServices(IServiceCollection services)
    {
        services.AddScoped<ISecurityRepository, SecurityRepository>();
    }

    private static void AddAccessLevelServices(IServiceCollection services)
    {
        services.AddScoped<IAccessLevelRepository, AccessLevelRepository>();
    }

    private static void AddGeneralServices(IServiceCollection services)
    {
        services.AddScoped<ITextConverterService, TextConverterService>();
        services.AddScoped<IStatsService, StatsService>();
    }

    private static void AddAlertServices(IServiceCollection services)
    {
        services.AddScoped<IWatchProfileRepository, WatchProfileRepository>();
        services.AddScoped<IScraperRepository, ScrapperRepository>();
        services.AddScoped<IAlertRepository, AlertRepository>();
        services.AddScoped<IWatcherProfileService, WatchProfileService>();
        services.AddScoped<IScraperManagerService, ScraperService>();
        services.AddScoped<IAlertService, AlertService>();
    }

    private static void AddLlmServices(IServiceCollection services)
    {
        // Inside this namespace, a bare "Domain." resolves to Quasator.Next.Domain first. The
        // global:: prefix forces the root Domain and Infrastructure namespaces. Line 206 and the
        // lines after it have no prefix and so refer to Quasator.Next.Domain.Services.Llm.
        services.AddScoped<global::Domain.Services.Llm.ILlmNotebookService, global::Infrastructure.Services.Llm.LlmNotebookService>();
        services.AddScoped<global::Domain.Services.Llm.ILlmActionService, global::Infrastructure.Services.Llm.LlmActionService>();
        services.AddScoped<Domain.Services.Llm.ILlmService, LlmService>();
        services.AddScoped<Domain.Services.Llm.ILlmConfigurationProvider, LlmConfigurationProvider>();
        services.AddScoped<Domain.Services.Llm.ILlmSessionInitializer, LlmSessionInitializer>();
        services.AddScoped<Domain.Services.Llm.ILlmChatService, LlmChatService>();
        // Registered by concrete type only, so consumers must depend on LlmManager itself.
        // Requesting an interface it implements will not resolve it.
        services.AddScoped<LlmManager>();
        // The three ISherlockExternalPlugin registrations below accumulate. Injecting
        // IEnumerable<ISherlockExternalPlugin> yields DocumentPlugin, TraceabilityPlugin and
        // QualityPlugin in that order. Injecting a single ISherlockExternalPlugin yields only
        // QualityPlugin, the last one added.
        services.AddScoped<ISherlockExternalPluginFactory, SherlockExternalPluginFactory>();
        services.AddScoped<ISherlockExternalPlugin, DocumentPlugin>();
        services.AddScoped<ISherlockExternalPlugin, TraceabilityPlugin>();
        services.AddScoped<ISherlockExternalPlugin, QualityPlugin>();
        // The six context builders follow the same rule. An enumerable receives all six in this
        // order, while a single ILlmContextBuilder resolves to LanguageContextBuilder. Adding or
        // removing a line here adds or drops that builder for every enumerable consumer.
        services.AddScoped<ILlmContextBuilder, ModuleConnectionContextBuilder>();
        services.AddScoped<ILlmContextBuilder, ElementConnectionContextBuilder>();
        services.AddScoped<ILlmContextBuilder, QualityMetricsScoringContextBuilder>();
        services.AddScoped<ILlmContextBuilder, TraceabilityContextBuilder>();
        services.AddScoped<ILlmContextBuilder, MeasureReportContextBuilder>();
        services.AddScoped<ILlmContextBuilder, LanguageContextBuilder>();
        // Keep this scoped if it takes the scoped builders. As a singleton it would hold them past
        // their scope, which the container's scope validation rejects when it is enabled.
        services.AddScoped<LlmContextBuilderRegistry>();
    }

    private static void AddEntityMapping(IServiceCollection services)
    {
        // Singletons live as long as the container, so anything they take in their constructors
        // must also be a singleton. A scoped dependency would be held past its scope.
        services.AddSingleton<MetadataValueConverterRegistry>();
        // This is an open generic registration, so the container builds one instance per closed
        // type. For example, EntityMapper<A> and EntityMapper<B> are two separate singletons, each
        // created on its first request.
        services.AddSingleton(typeof(EntityMapper<>));
        // Any IEntityRepository<T> resolves to EntityRepository<T> with the same T, one instance
        // per scope for each T.
        services.AddScoped(typeof(IEntityRepository<>), typeof(EntityRepository<>));
    }

    private static void AddEngineeringProjectServices(IServiceCollection services)
    {
        services.AddScoped<IEngineeringProjectService, EngineeringProjectService>();
        services.AddScoped<IMeasureService, MeasureService>();
    }

    private static void AddQualityServices(IServiceCollection services)
    {
        services.AddScoped<IQualityService, QualityService>();
        // The managers are registered by concrete class only and are each scoped. Within one
        // scope, every service that takes a manager shares the same instance of it.
        services.AddScoped<DatabaseManager>();
        services.AddScoped<ProjectManager>();
        services.AddScoped<ModuleManager>();
        services.AddScoped<QualityManager>();
        services.AddScoped<QualityPatternManager>();
        services.AddScoped<RequirementManager>();
        services.AddScoped<IMetricRepository, MetricRepository>();
        services.AddScoped<IQualityRepository, QualityRepository>();
    }

    private static void AddSearchServices(IServiceCollection services)
    {
        // Each service here is followed by a manager registered by concrete class. The container
        // links them only through the constructors they declare, not through this placement.
        services.AddScoped<ISearcherService, SearcherService>();
        services.AddScoped<SearcherManager>();
        services.AddScoped<ISearchRecordService, SearchRecordService>();
        services.AddScoped<SearchRecordManager>();
        services.AddScoped<ILogService, LogService>();
        services.AddScoped<LogManager>();
    }

    private static void AddQuizServices(IServiceCollection services)
    {
        services.AddScoped<IQuizService, QuizService>();
        services.AddScoped<IQuestionService, QuestionService>();
    }

    private static void AddPropertyGroupConfiguration(IServiceCollection services)
    {
        // The service is scoped while the manager below is a singleton. Every scope's service
        // instance therefore sees the same manager if it takes it as a dependency.
        services.AddScoped<IPropertyGroupConfigurationService, PropertyGroupConfigurationService>();
        // Register the singleton manager
        services.AddSingleton(new PropertyGroupConfigurationManager());
    }
}
