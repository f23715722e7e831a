/*
 * Holds the database connection, timeout and indexer/retrieval settings for the indexing system as
 * one plain object. Every property is required, so each one must be set either through the full
 * constructor or through an object initializer.
 */
using System.Diagnostics.CodeAnalysis;

namespace Cake.PreservationWatch.Infrastructure.Configuration;

/// <summary>
/// Configuration settings for the Cake indexing system.
/// Contains all required parameters for database connection, timeouts, and indexer/retrieval configurations.
/// </summary>
public class CakeSettings
{
    /// <summary>
    /// Gets the database type (e.g., SqlServer, PostgreSQL, MySQL).
    /// Required.
    /// </summary>
    public required string DbType { get; set; }

    /// <summary>
    /// Gets the database server address.
    /// Required.
    /// </summary>
    public required string DbServer { get; set; }

    /// <summary>
    /// Gets the database name.
    /// Required.
    /// </summary>
    public required string DbName { get; set; }

    /// <summary>
    /// Gets the database username.
    /// Required.
    /// </summary>
    public required string DbUser { get; set; }

    /// <summary>
    /// Gets the database password.
    /// Required.
    /// </summary>
    public required string DbPassword { get; set; }

    /// <summary>
    /// Gets a value indicating whether Windows authentication is used.
    /// Required.
    /// </summary>
    public required bool UseWindowsAuthentication { get; set; }

    /// <summary>
    /// Gets the timeout in seconds for parsing tasks (e.g., 1 hour = 3600).
    /// Required.
    /// </summary>
    public required long TimeOutSeconds { get; set; }

    /// <summary>
    /// Gets the session creation policy (e.g., "CreateIfNotExists").
    /// Required.
    /// </summary>
    public required string CreateSessionIfNotExists { get; set; }

    /// <summary>
    /// Gets the indexer configuration ID.
    /// Required.
    /// </summary>
    public required byte IndexerConfigurationId { get; set; }

    /// <summary>
    /// Gets the retrieval configuration ID.
    /// Required.
    /// </summary>
    public required byte RetrievalConfigurationId { get; set; }

    /// <summary>
    /// Gets the refresh timeout for the base engine in milliseconds.
    /// Required.
    /// </summary>
    public required int BaseEngineRefreshTimeout { get; set; }

    /// <summary>
    /// SetsRequiredMembers tells the compiler this constructor assigns every required property, so
    /// a call with these arguments needs no object initializer. If a required property is added and
    /// not assigned here, callers of this constructor will no longer get a compile error about it.
    /// </summary>
    [SetsRequiredMembers]
    public CakeSettings(
        string dbType,
        string dbServer,
        string dbName,
        string dbUser,
        string dbPassword,
        bool useWindowsAuthentication,
        long timeOutSeconds,
        string createSessionIfNotExists,
        byte indexerConfigurationId,
        byte retrievalConfigurationId,
        int baseEngineRefreshTimeout)
    {
        // Arguments are stored exactly as passed, with no checks, so null or empty strings and
        // zero or negative timeouts are kept unchanged.
        DbType = dbType;
        DbServer = dbServer;
        DbName = dbName;
        DbUser = dbUser;
        DbPassword = dbPassword;
        UseWindowsAuthentication = useWindowsAuthentication;
        TimeOutSeconds = timeOutSeconds;
        CreateSessionIfNotExists = createSessionIfNotExists;
        IndexerConfigurationId = indexerConfigurationId;
        RetrievalConfigurationId = retrievalConfigurationId;
        BaseEngineRefreshTimeout = baseEngineRefreshTimeout;
    }

    /// <summary>
    /// This constructor has no SetsRequiredMembers, so `new CakeSettings()` compiles only with an
    /// initializer that sets all eleven required properties. Reflection-based creation skips that
    /// check and leaves unset properties at their defaults.
    /// </summary>
    public CakeSettings()
    {
    }
}
