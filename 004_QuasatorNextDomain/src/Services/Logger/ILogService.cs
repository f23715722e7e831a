using Quasator.Next.Domain.Dtos.Search;

namespace Quasator.Next.Domain.Services.Logger;

/// <summary>
/// The service's logs: from the log index and from the log files.
/// </summary>
public interface ILogService
{
    Task<List<LogDocument>> GetElasticLogs(string indexName);

    Dictionary<DateTime, string> GetLogsByDateRange(DateTime? startDate = null, DateTime? endDate = null);
}
