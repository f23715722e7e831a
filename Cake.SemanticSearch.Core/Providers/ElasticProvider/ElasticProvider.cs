using Elastic.Clients.Elasticsearch;
using Elastic.Transport;

namespace Cake.SemanticSearch.Core.Providers.ElasticProvider;

/// <summary>
/// Where the Elasticsearch index of the artifacts is and how to log in to it.
/// </summary>
public class ElasticProvider
{
    private ElasticsearchClient? _elasticsearchClient;

    public string Url { get; }
    public string IndexName { get; }
    public string User { get; }
    public string Password { get; }

    /// <summary>
    /// The client of the server at Url, made on first use; it logs in only when a user is given.
    /// </summary>
    public ElasticsearchClient ElasticsearchClient => _elasticsearchClient ??= CreateClient();

    public ElasticProvider(string url, string indexName, string user, string password)
    {
        Url = url;
        IndexName = indexName;
        User = user;
        Password = password;
    }

    private ElasticsearchClient CreateClient()
    {
        var settings = new ElasticsearchClientSettings(new Uri(Url));
        if (!string.IsNullOrEmpty(IndexName))
        {
            settings = settings.DefaultIndex(IndexName);
        }
        if (!string.IsNullOrEmpty(User))
        {
            settings = settings.Authentication(new BasicAuthentication(User, Password ?? string.Empty));
        }
        return new ElasticsearchClient(settings);
    }
}
