/*
 * Wires a web host's infrastructure at startup: it resolves the CAKE database settings and license
 * source, opens an internal engine session, and registers singletons for JWT, session caching,
 * Elasticsearch search and preservation endpoints. Initialize is the only public entry point; when
 * SES_NEXT_SKIP_INFRASTRUCTURE is "1" it registers placeholder database settings plus the auth and
 * session services and skips the license, database, Elasticsearch and preservation steps.
 * Otherwise the order of calls matters: BuildCakeSettings yields both the database settings and
 * the license source, InitializeLicense sets the license before InitializeSession connects, and
 * InitializeSession stores the internal session in static fields of SesNextSessionManager that
 * InitializeElastic reads next. Database settings come either directly from the "CakeSettings"
 * section or from an SES Server lookup by ontology database id.
 */
using Cake.Engine;
using Privara.Licensing.PrivaraLicenses;
using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Cake.EngineManagement;
using Cake.Next.Domain;
using Cake.SemanticSearch.Core;
using Cake.SemanticSearch.Core.Models;
using Cake.SemanticSearch.Core.Providers.ElasticProvider;
using Cake.SemanticSearch.Core.Utilities;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using Quarinor.Licensing;
using Quarinor.Licensing.Server;
using Serilog;
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Domain.Configuration.Preservation;
using Quasator.Next.Infrastructure.Managers;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Infrastructure.Session.Configuration;
using Quasator.Next.Infrastructure.Utils;
using System.Diagnostics;
using System.IdentityModel.Tokens.Jwt;
using Quasator.Next.Services.Authentication;
using Quasator.Next.Services.Session;
using System.Reflection;
using System.Text;
using Trc.Crypto;
using Privara.Licensing;

namespace Quasator.Next.Services.Startup;

public static class InfrastructureBootstrap
{
    /// <summary>
    /// The first argument goes before '@' and the second after it;
    /// GetLicenseSourceFromConfiguration passes port then hostname, so Port 27000 and Hostname
    /// "lic" give "27000@lic".
    /// </summary>
    private const string UriFormat = "{0}@{1}";

    /// <summary>
    /// Returns the same CakeSettings instance it registers as a singleton, so the caller and
    /// injected consumers share one object. In the normal path any failure to resolve settings or
    /// connect to the database throws and aborts startup.
    /// </summary>
    public static CakeSettings Initialize(WebApplicationBuilder builder)
    {
        if (Environment.GetEnvironmentVariable("SES_NEXT_SKIP_INFRASTRUCTURE") == "1")
        {
            Log.Information("InfrastructureBootstrap: skipping external initialization (SES_NEXT_SKIP_INFRASTRUCTURE=1)");
            // Placeholder values only; no connection is attempted with them, and they are also
            // handed to the session cache below.
            var stub = new CakeSettings
            {
                DbType = "SqlServer",
                DbServer = "test",
                DbName = "test",
                DbUser = "test",
                DbPassword = "test",
                UseWindowsAuthentication = false
            };
            builder.Services.AddSingleton(stub);
            // Passing true lets the validator accept a placeholder signing key in this mode
            // regardless of the hosting environment.
            ConfigureJwtOptions(builder, allowPlaceholderSecretKey: true);
            builder.Services.Configure<AuthenticationOptions>(builder.Configuration.GetSection("Authentication"));
            builder.Services.Configure<SecurityOptions>(builder.Configuration.GetSection("Security"));
            builder.Services.AddSingleton<JwtTokenService>();
            // Bound once here and the same instance is both registered and passed to the cache,
            // unlike the normal path where binding happens lazily inside a factory.
            var stubAi = builder.Configuration.GetSection("AiService").Get<AiServiceOptions>() ?? new AiServiceOptions();
            builder.Services.AddSingleton(stubAi);
            builder.Services.AddSingleton(sp => new Quasator.Next.Infrastructure.Session.SesNextSessionCache(
                stub, stubAi, sp.GetRequiredService<ILogger<Quasator.Next.Infrastructure.Session.SesNextSessionCache>>(),
                ResolveMaxSessionsPerUser(builder.Configuration)));
            builder.Services.AddSingleton<SesSecuritySnapshotCache>();
            builder.Services.AddScoped<SesNextSessionInitializer>();
            return stub;
        }

        // Throws InvalidOperationException when neither the direct section nor the SES Server
        // lookup yields usable settings.
        var (cakeSettings, licenseHostNameAndPort) = BuildCakeSettings(builder.Configuration);
        // Must precede InitializeSession: the portal server license info has to be set before the
        // database is opened.
        InitializeLicense(licenseHostNameAndPort);
        InitializeSession(cakeSettings);
        builder.Services.AddSingleton(cakeSettings);
        // Runs only after the session is connected, so the engine holds the portal server license
        // during connect and the client license afterwards.
        InitializeClientLicense();
        // Reads SesNextSessionManager.Internal_Session, so it depends on InitializeSession having
        // succeeded.
        InitializeElastic(builder);
        InitializePreservationConfig(builder);
        // A placeholder signing key is accepted only when the host runs in the Development
        // environment.
        ConfigureJwtOptions(builder, builder.Environment.IsDevelopment());
        builder.Services.AddSingleton<JwtTokenService>();
        builder.Services.Configure<AuthenticationOptions>(builder.Configuration.GetSection("Authentication"));
        builder.Services.Configure<SecurityOptions>(builder.Configuration.GetSection("Security"));
        builder.Services.AddSingleton(sp =>
            builder.Configuration.GetSection("AiService").Get<AiServiceOptions>() ?? new AiServiceOptions());
        builder.Services.AddSingleton(sp => new Quasator.Next.Infrastructure.Session.SesNextSessionCache(
            cakeSettings,
            sp.GetRequiredService<AiServiceOptions>(),
            sp.GetRequiredService<ILogger<Quasator.Next.Infrastructure.Session.SesNextSessionCache>>(),
            ResolveMaxSessionsPerUser(builder.Configuration)));
        builder.Services.AddSingleton<SesSecuritySnapshotCache>();
        builder.Services.AddScoped<SesNextSessionInitializer>();
        // The sweeper is registered only in this path; the skip path above has no background cache
        // sweeping.
        builder.Services.AddHostedService<SesNextSessionCacheSweeper>();

        return cakeSettings;
    }

    /// <summary>
    /// Binds the JWT options, resolves the authentication cookie name and the signing key through
    /// the installation identity, validates them and logs where they came from.
    /// </summary>
    private static void ConfigureJwtOptions(WebApplicationBuilder builder, bool allowPlaceholderSecretKey)
    {
        // Binding plus PostConfigure makes every IOptions<JwtOptions> consumer see the resolved
        // cookie name and key instead of the raw configuration values.
        builder.Services.Configure<JwtOptions>(builder.Configuration.GetSection("Jwt"));

        builder.Services.PostConfigure<JwtOptions>(options =>
        {
            options.CookieName = InstallationIdentity.ResolveAuthCookieName(options.CookieName);
            options.SecretKey = InstallationIdentity.ResolveSigningKey(options.SecretKey);
        });

        // The same resolution is repeated eagerly here so validation runs during startup, before
        // any request asks for the options.
        var jwtSection = builder.Configuration.GetSection("Jwt");

        // A missing "Jwt" section yields default options, which then go through the same
        // resolution and validation.
        var resolved = jwtSection.Get<JwtOptions>() ?? new JwtOptions();
        var cookieName = InstallationIdentity.ResolveAuthCookieName(resolved.CookieName);
        var secretKey = InstallationIdentity.ResolveSigningKey(resolved.SecretKey);
        JwtOptionsValidator.Validate(secretKey, cookieName, resolved.TokenLifetimeMinutes,
            allowPlaceholderSecretKey);

        Log.Information(
            "[Startup] Installation identity: site '{SiteName}' (site marker present: {HasSiteMarker})",
            InstallationIdentity.SiteName ?? "<none>", InstallationIdentity.HasSiteMarker);
        Log.Information(
            "[Startup] Auth cookie name: '{CookieName}' (configured: '{ConfiguredName}')",
            cookieName, string.IsNullOrWhiteSpace(resolved.CookieName) ? "<empty>" : resolved.CookieName);
        // The source is reported as "configuration" when InstallationIdentity.SigningKey is null
        // and as "jwt.key" otherwise.
        Log.Information(
            "[Startup] JWT signing key: source '{KeySource}', fingerprint {SecretFingerprint} (issuer: {Issuer}, audience: {Audience}, lifetime: {LifetimeMinutes} min)",
            InstallationIdentity.SigningKey == null ? "configuration" : "jwt.key",
            SecretFingerprint(secretKey),
            resolved.Issuer, resolved.Audience, resolved.TokenLifetimeMinutes);
    }

    /// <summary>
    /// Stable eight-digit fingerprint of the signing key. Identical fingerprints across instances
    /// prove a shared key without the log ever containing the key itself.
    /// </summary>
    private static string SecretFingerprint(string secretKey)
    {
        if (string.IsNullOrWhiteSpace(secretKey))
            return "<none>";
        var hash = System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(secretKey));
        // SHA-256 over the UTF-8 bytes, lowercase hex, first eight characters, i.e. the first four
        // bytes of the hash.
        return Convert.ToHexString(hash).ToLowerInvariant()[..8];
    }

    private static (CakeSettings CakeSettings, string LicenseHostNameAndPort) BuildCakeSettings(
        Microsoft.Extensions.Configuration.ConfigurationManager configuration)
    {
        // Direct mode needs both DbServer and DbName to be non-blank; a section with only one of
        // them falls through to the SES Server lookup.
        var directSettings = configuration.GetSection("CakeSettings").Get<CakeSettings>();

        if (directSettings is not null &&
            !string.IsNullOrWhiteSpace(directSettings.DbServer) &&
            !string.IsNullOrWhiteSpace(directSettings.DbName))
        {
            Log.Warning(
                "Database information resolved from the '{Section}' configuration section (direct mode). The SES Server lookup is skipped.",
                "CakeSettings");
            ApplyDirectModeDefaults(directSettings);
            // In direct mode an empty license source is tolerated; InitializeLicense then only
            // logs a warning.
            return (directSettings, GetLicenseSourceFromConfiguration(configuration));
        }

        // Both sections are required once direct mode is not used; a missing one throws before any
        // network call.
        var sesServerSettings = configuration.GetSection("SesServerSettings").Get<SesServerSettings>()
            ?? throw new InvalidOperationException("SesServerSettings section is missing from configuration.");

        var databaseInformation = configuration.GetSection("DatabaseInformation").Get<DatabaseInformation>()
            ?? throw new InvalidOperationException("ConnectionStrings section is missing from configuration.");

        var cakeSettings = GetDatabaseInformationFromSesServer(sesServerSettings, databaseInformation, out var licenseHostNameAndPort);
        // Unlike direct mode, this path rejects an empty license source as well as a failed
        // lookup.
        if (cakeSettings is null || string.IsNullOrEmpty(licenseHostNameAndPort))
        {
            throw new InvalidOperationException(
                $"Cannot get database information from DatabaseId {databaseInformation.OntologyDatabaseId}");
        }

        return (cakeSettings, licenseHostNameAndPort);
    }

    /// <summary>
    /// Fills the database connection parameters that the SES Server metadata lookup normally
    /// supplies, so <c>CakeSettings</c> can be configured directly from the configuration without
    /// the SES Server metadata DB.
    /// </summary>
    private static void ApplyDirectModeDefaults(CakeSettings settings)
    {
        // Only blank or zero values are replaced, so explicitly configured values are kept.
        if (string.IsNullOrWhiteSpace(settings.DbType))
        {
            settings.DbType = "SqlServer";
        }

        if (string.IsNullOrWhiteSpace(settings.CreateSessionIfNotExists))
        {
            settings.CreateSessionIfNotExists = "true";
        }

        // Default the indexing/retrieval configuration to the standard CAKE configuration when not supplied.
        if (settings.IndexerConfigurationId == 0)
        {
            settings.IndexerConfigurationId = (CAKEDBIndexingDefinition)IndexingDefinition.CAKE;
        }

        if (settings.RetrievalConfigurationId == 0)
        {
            settings.RetrievalConfigurationId = (CAKEDBRetrievalDefinition)RetrievalDefinition.Advanced;
        }
    }

    /// <summary>
    /// Resolves the license source (<c>port@hostname</c>) from the <c>LicenseServerSettings</c>
    /// configuration section, falling back to its individual <c>Hostname</c>/<c>Port</c> parts.
    /// </summary>
    private static string GetLicenseSourceFromConfiguration(Microsoft.Extensions.Configuration.ConfigurationManager configuration)
    {
        // Returns an empty string when the section is missing; a non-blank Source takes precedence
        // over Hostname and Port.
        var licenseSettings = configuration.GetSection("LicenseServerSettings").Get<LicenseServerSettings>();
        if (licenseSettings is null)
        {
            return string.Empty;
        }

        if (!string.IsNullOrWhiteSpace(licenseSettings.Source))
        {
            return licenseSettings.Source;
        }

        // Both parts are needed: Hostname "lic" with Port 0 gives an empty string rather than a
        // partial source.
        return string.IsNullOrWhiteSpace(licenseSettings.Hostname) || licenseSettings.Port <= 0
            ? string.Empty
            : string.Format(UriFormat, licenseSettings.Port, licenseSettings.Hostname);
    }

    private static void InitializeLicense(string licenseHostNameAndPort)
    {
        // With an empty source neither SetLicenseSource nor the portal server license info is set,
        // yet startup continues to the database connect.
        if (string.IsNullOrEmpty(licenseHostNameAndPort))
        {
            Log.Warning("License server settings are not configured properly. The license source is empty; the CAKE engine may refuse to open the database.");
        }
        else
        {
            // The network call is wrapped in a named StartupTimer step that ends when the using
            // block is disposed.
            using (StartupTimer.Step("License: SetLicenseSource (license server network)"))
            {
                FeatureManager.SetLicenseSource(licenseHostNameAndPort);

                // The base engine is never a license server, so the optional heartbeat is disabled.
                FeatureManager.Global.SetHeartbeatDisabled();
            }

            // The license info is set before the database is opened.
            CAKEEngine.SetGlobalLicenseInfo(
                Licenses.SesPortalServerLicense.Key,
                FeatureManager.Global.GetVersionString(Assembly.GetExecutingAssembly()));

            Log.Information("License server initialized successfully.");
        }
    }

    private static void InitializeClientLicense()
    {
        CAKEEngine.SetGlobalLicenseInfo(
            Licenses.SesClientLicense.Key,
            FeatureManager.Global.GetVersionString(Assembly.GetExecutingAssembly()));
    }

    private static void InitializeSession(CakeSettings cakeSettings)
    {
        // Connects as "InternalAdmin" with no timeout and no id; the language code comes from the
        // settings and is null for settings built by the SES Server lookup.
        SesSessionConnectOptions sessionOptions = new("InternalAdmin", timeOutSeconds: null, languageJC: cakeSettings.DatabaseLanguageCode, id: null);

        SesNextSession? session;
        string error;

        using (StartupTimer.Step("Session: SesNextSessionManager.Connect (CAKE database)"))
        {
            session = SesNextSessionManager.Connect(cakeSettings, out error, sessionOptions);
        }

        // On failure the error goes to Serilog and, where possible, to the Windows event log; a
        // failing event log write is only logged at debug level, and the generic exception then
        // aborts startup.
        if (session is null)
        {
            Log.Error("Database connection failed: {Error}", error);
            try
            {
                EventLog.WriteEntry("SesWebApi", "Database connection failed: " + error, EventLogEntryType.Error);
            }
            catch (Exception logEx)
            {
                Log.Debug(logEx, "Could not write the database connection failure to the Windows event log.");
            }
            throw new Exception("Database connection failed: " + error);
        }

        // Shared static state: later steps, such as InitializeElastic, read the internal session
        // from these fields.
        SesNextSessionManager.Internal_SessionId = session.Id;
        SesNextSessionManager.Internal_Session = session;
        Log.Information("Database connection established successfully.");
    }

    private static CakeSettings? GetDatabaseInformationFromSesServer(
        SesServerSettings sesServerSettings,
        DatabaseInformation connectionStrings,
        out string licenseHostNameAndPort)
    {
        RqsParameters? rqsParameters = null;
        // Set before the try so the out value is defined on every return path, including after an
        // exception.
        licenseHostNameAndPort = string.Empty;

        try
        {
            // Short-circuits: the parameters are queried only if the server responds, and a false
            // result from either call returns null.
            if (LicenseChecker.IsQuarinorServerRunning(sesServerSettings.Server, sesServerSettings.Port) &&
                LicenseChecker.GetRqsParametersById(
                    sesServerSettings.Server,
                    sesServerSettings.Port,
                    ref rqsParameters,
                    connectionStrings.OntologyDatabaseId))
            {
                // The null-forgiving operator relies on a successful GetRqsParametersById having
                // filled rqsParameters.
                licenseHostNameAndPort = rqsParameters!.FlexLmLicenseSource;
                // A zero indexing or retrieval id from the server falls back to the same CAKE and
                // Advanced defaults that ApplyDirectModeDefaults uses; the stored password is
                // decrypted before use.
                return new CakeSettings
                {
                    DbType = GetDbType(rqsParameters.RqsDbType),
                    DbServer = rqsParameters.RqsDbServer,
                    DbName = rqsParameters.RqsDbName,
                    DbUser = rqsParameters.RqsDbUser,
                    DbPassword = HybridService
                        .GetInstance()
                        .DecryptText(
                            rqsParameters.RqsDbPassword,
                            KeyDataValues26.token1,
                            KeyDataValues26.token2,
                            KeyDataValues26.token3),
                    UseWindowsAuthentication = rqsParameters.RqsDbUseWindowsAuthentication,
                    TimeOutSeconds = 0,
                    CreateSessionIfNotExists = "true",
                    IndexerConfigurationId = (rqsParameters.IndexingConfigurationId) == 0
                        ? (CAKEDBIndexingDefinition)IndexingDefinition.CAKE
                        : (CAKEDBIndexingDefinition)rqsParameters.IndexingConfigurationId,
                    RetrievalConfigurationId = (rqsParameters.RetrievalConfigurationId) == 0
                        ? (CAKEDBRetrievalDefinition)RetrievalDefinition.Advanced
                        : (CAKEDBRetrievalDefinition)rqsParameters.RetrievalConfigurationId,
                    DatabaseLanguageCode = null,
                    BaseEngineRefreshTimeout = 0
                };
            }
        }
        catch (Exception ex)
        {
            // The exception is logged as fatal but swallowed; the null return makes
            // BuildCakeSettings throw its own InvalidOperationException.
            Log.Fatal(ex, "Error connecting to SES Server at {Server}:{Port}", sesServerSettings.Server, sesServerSettings.Port);
        }

        return null;
    }

    private static string GetDbType(QuarinorDbType rqsDbType)
    {
        // MSSql and SqlAzure both map to the MSSQL connection type name; any other value passes
        // through as its enum name unchanged.
        return rqsDbType switch
        {
            QuarinorDbType.MSSql or QuarinorDbType.SqlAzure => CAKEDBConnectionType.MSSQL.ToString(),
            QuarinorDbType.MySql => CAKEDBConnectionType.MySQL.ToString(),
            _ => rqsDbType.ToString()
        };
    }

    private static void InitializeElastic(WebApplicationBuilder builder)
    {
        ElasticProvider? elasticProvider = null;
        var elasticUrl = string.Empty;
        var elasticIndexName = string.Empty;
        var elasticUser = string.Empty;
        var elasticPassword = string.Empty;

        // Depends on InitializeSession having stored the internal session.
        SesNextSession session = SesNextSessionManager.Internal_Session;
        using (StartupTimer.Step("Elastic: Get Elastic credentials"))
        {
        try
        {
            var engine = session.Engine;
            SemanticSearchEngineConfiguration configuration = SemanticSearchUtilities.GetSemanticSearchEngineConfiguration(engine, out var quarinorLicenseSource);

            if (configuration.Success && !string.IsNullOrWhiteSpace(configuration.Server))
            {
                elasticUrl = new UriBuilder(configuration.Server) { Port = configuration.Port }.Uri.ToString();
                elasticIndexName = configuration.IndexName;
                elasticUser = configuration.User;
                elasticPassword = configuration.Password;
            }
        }
        catch (Exception ex)
        {
            // A failure leaves the values empty, so only the configuration section below or the
            // built-in default can supply them.
            Log.Warning(ex, "Could not read the Elasticsearch configuration from the CAKE engine.");
        }
        }

        var configurationSection = builder.Configuration.GetSection("ElasticSearch");
        var fallbackSettings = configurationSection.Get<ElasticSettings>();

        // The configuration section overrides the engine values only when its Uri is set; index,
        // user and password then replace the engine values one by one, and only when non-blank.
        if (fallbackSettings is not null && !string.IsNullOrWhiteSpace(fallbackSettings.Uri))
        {
            elasticUrl = fallbackSettings.Uri;

            if (!string.IsNullOrWhiteSpace(fallbackSettings.IndexName))
            {
                elasticIndexName = fallbackSettings.IndexName;
            }

            if (!string.IsNullOrWhiteSpace(fallbackSettings.UserName))
            {
                elasticUser = fallbackSettings.UserName;
            }

            if (!string.IsNullOrWhiteSpace(fallbackSettings.Password))
            {
                elasticPassword = fallbackSettings.Password;
            }
        }

        if (elasticProvider == null && !string.IsNullOrWhiteSpace(elasticUrl))
        {
            elasticProvider = new ElasticProvider(
                elasticUrl,
                elasticIndexName,
                elasticUser,
                elasticPassword);
        }

        // The log index name comes only from configuration and defaults to "batch-logs".
        var batchLogs = builder.Configuration["ElasticSearch:LogName"] ?? "batch-logs";
        // The registered settings carry the merged values, so with no URL found they hold an empty
        // URL while the client below uses the built-in local default.
        builder.Services.AddSingleton(
            new ElasticSettings(elasticUrl, elasticIndexName, batchLogs, elasticUser, elasticPassword));

        SemanticSearchParameters? semanticSearchParameters = session == null
            ? null
            : new SemanticSearchParameters
            {
                Engine = session.Engine,
                Indexer = session.DataStore.Indexer
            };

        SemanticSearchClient? semanticSearchClient = null;
        using (StartupTimer.Step("Elastic: SemanticSearchClient creation"))
        {
            if (elasticProvider == null)
            {
                // Built-in default: a local Elasticsearch on port 9200 with index "artifacts".
                elasticProvider = new ElasticProvider("http://localhost:9200", "artifacts", "elastic", "elastic");
            }

            semanticSearchClient = new SemanticSearchClient(elasticProvider, semanticSearchParameters);
        }

        if (semanticSearchClient != null)
        {
            Log.Debug("Elastic client initialized successfully with URL: {Uri} and Index: {Index}",
                elasticProvider?.Url, elasticProvider?.IndexName);
        }

        builder.Services.AddSingleton(semanticSearchClient);
    }

    private static int ResolveMaxSessionsPerUser(Microsoft.Extensions.Configuration.ConfigurationManager configuration)
    {
        // A missing key reads as 0, so non-positive values fall back to 10 and positive ones are
        // capped: 25 gives 10, 3 gives 3.
        var fromConfig = configuration.GetValue<int>("SessionCache:MaxSessionsPerUser");
        if (fromConfig > 0)
            return Math.Min(fromConfig, 10);

        // Default when SessionCache:MaxSessionsPerUser is not configured (configured values are capped at 10).
        return 10;
    }

    private static void InitializePreservationConfig(WebApplicationBuilder builder)
    {
        // A missing or unparsable value leaves isSimulation false; the TryParse result is
        // deliberately discarded.
        _ = bool.TryParse(builder.Configuration["PreservationFormats:IsSimulation"], out var isSimulation);

        // Missing endpoint or credential keys become empty strings rather than null.
        PreservationConfigurationEndpoints preservationConfigurationEndpoints = new(
            builder.Configuration["PreservationFormats:AuthorizationEndpoint"] ?? string.Empty,
            builder.Configuration["PreservationFormats:PreservationFormatsEndpoint"] ?? string.Empty,
            builder.Configuration["PreservationFormats:UserName"] ?? string.Empty,
            builder.Configuration["PreservationFormats:Password"] ?? string.Empty,
            isSimulation);

        builder.Services.AddSingleton(preservationConfigurationEndpoints);
    }
}
