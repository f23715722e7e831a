using Cake.SemanticSearch.Core;
using Quasator.Next.Domain.Dtos.Search;
using Quasator.Next.Domain.Services.Logger;
using Microsoft.Extensions.Logging;

using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Quasator.Next.Infrastructure.Services;

public class LogService : ILogService
{
    private readonly Quasator.Next.Infrastructure.Managers.LogManager _logManager;
    private SemanticSearchClient _client;
    private readonly ILogger<LogService> _logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="LogService"/> class with dependency injection.
    /// </summary>
    /// <param name="logManager">The log manager for handling log operations.</param>
    /// <param name="client">The semantic search client for Elasticsearch operations.</param>
    /// <param name="logger">The logger instance for this service.</param>
    public LogService(Quasator.Next.Infrastructure.Managers.LogManager logManager, SemanticSearchClient client,
        ILogger<LogService> logger)
    {
        // The manager and client are not null-checked; only the logger is.
        _logManager = logManager;
        _client = client;
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Retrieves Elasticsearch logs from a specified index.
    /// </summary>
    /// <param name="indexName">The name of the Elasticsearch index to query.</param>
    public async Task<List<LogDocument>> GetElasticLogs(string indexName) { return await _logManager.GetLogs(_client, indexName); }

    /// <summary>
    /// Retrieves logs filtered by date range.
    /// </summary>
    /// <param name="startDate">Optional start date for filtering logs.</param>
    /// <param name="endDate">Optional end date for filtering logs.</param>
    public Dictionary<DateTime, string> GetLogsByDateRange(DateTime? startDate = null, DateTime? endDate = null)
    {
        // The result is keyed by DateTime, so only one message can be kept for each timestamp.
        return _logManager.GetLogsByDateRange(startDate, endDate);
    }
}
