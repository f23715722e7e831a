 /*
  * Stores and fetches a user's search records by handing each call to SearchRecordManager along
  * with the injected SemanticSearchClient. The service adds no logic of its own, and the manager
  * gets the same client on every call.
  */
 using Quasator.Next.Domain.Dtos.Search;
using Quasator.Next.Domain.Services.Searcher;
using Cake.SemanticSearch.Core;
using Microsoft.Extensions.Logging;
using Quasator.Next.Infrastructure.Managers;

namespace Quasator.Next.Infrastructure.Services
{
    public class SearchRecordService : ISearchRecordService
    {
        private readonly SearchRecordManager _searchRecordManager;
        private SemanticSearchClient _client;
        private readonly ILogger<SearchRecordService> _logger;

        public SearchRecordService(SearchRecordManager searchRecordManager, SemanticSearchClient client, ILogger<SearchRecordService> logger)
        {
            _searchRecordManager = searchRecordManager;
              _client = client;
                // Only the logger is null-checked; the manager and client are stored as given, so
                // a null manager fails at its first use.
                _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }


        public bool AddNewSearchRecord(SearchRecordDto search)
        {
            // The bool comes straight from the manager.
            return _searchRecordManager.AddNewSearchRecord(_client, search);
        }


        public List<SearchRecordDto> GetSearchRecords(string userName)
        {
            return _searchRecordManager.GetSearchRecords(_client, userName);
        }
    }
}
