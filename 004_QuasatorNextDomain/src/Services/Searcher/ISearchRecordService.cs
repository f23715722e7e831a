using Quasator.Next.Domain.Dtos.Search;

namespace Quasator.Next.Domain.Services.Searcher;

/// <summary>
/// The users' search history.
/// </summary>
public interface ISearchRecordService
{
    bool AddNewSearchRecord(SearchRecordDto search);

    List<SearchRecordDto> GetSearchRecords(string userName);
}
