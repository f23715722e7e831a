/*
 * Writes search records to, and reads them back from, an Elasticsearch index named after the
 * provider's index with "-record" appended. Both methods block on the async client calls and do
 * nothing when the client is null or its provider is not Elasticsearch-backed. Records are read
 * back per user name, newest first.
 */
using Cake.SemanticSearch.Core;
using Quasator.Next.Domain.Dtos.Search;
using Elastic.Clients.Elasticsearch.QueryDsl;
using Elastic.Transport.Products.Elasticsearch;
using static Elastic.Clients.Elasticsearch.JoinField;
using SRL.Mappings.Core;
using Elastic.Clients.Elasticsearch;
using Cake.SemanticSearch.Core.Providers.ElasticProvider;

namespace Quasator.Next.Infrastructure.Managers
{
    public class SearchRecordManager
    {
        public bool AddNewSearchRecord(SemanticSearchClient client, SearchRecordDto search)
        {
            if(client is not null)
            if (client.Provider is ElasticProvider elasticSearch)
            {
                // Blocks until the indexing call finishes; its response is not read.
                elasticSearch.ElasticsearchClient.IndexAsync(search, idx => idx
                    .Index(elasticSearch.IndexName + "-record")
                ).GetAwaiter().GetResult();
            }
            return false;
        }

        public List<SearchRecordDto> GetSearchRecords(SemanticSearchClient client, string userName)
        {
            // Stays null, not empty, when the client is null, the provider is not Elasticsearch,
            // the search throws or there are no hits, so callers must handle null.
            List<SearchRecordDto> results = null;
            if(client is not null)
                if (client.Provider is ElasticProvider elasticProvider)
            {

                // Any exception from the search is swallowed and leaves results null.
                try
                {
                    // Sorting by searchDate descending, together with the size of 100, keeps the
                    // most recent records.
                    var sort = new List<SortOptions>
                    {
                        new SortOptions
                        {
                            Field = new FieldSort(new Field("searchDate"))
                            {
                                Order = SortOrder.Desc
                            }
                        }
                    };
                    var src = elasticProvider.ElasticsearchClient.SearchAsync<SearchRecordDto>(d => d
                        .Indices(elasticProvider.IndexName + "-record")
                        .Size(100) // Top 100 most recent records
                        .Query(q => q
                            .Term(t => t
                                .Field(f => f.UserName.Suffix("keyword")) // if you want exact match on the username.
                                .Value(userName)
                            )
                        )
                    .Sort(sort)
                    ).GetAwaiter().GetResult();

                    if (src != null)
                    {
                        if (src.Hits.Count > 0)
                        {
                            results = new List<SearchRecordDto>();
                            // Sources are added in the order of the sorted hits.
                            foreach(var source in src.Hits)
                            {
                                results.Add(source.Source);
                            }
                        }
                    }
                }
                catch { };


            };
            return results;
        }
    }
}
