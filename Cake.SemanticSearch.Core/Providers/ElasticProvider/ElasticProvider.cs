namespace Cake.SemanticSearch.Core.Providers.ElasticProvider;

/// <summary>
/// Where the Elasticsearch index of the artifacts is and how to log in to it.
/// </summary>
public class ElasticProvider
{
    public string Url { get; }
    public string IndexName { get; }
    public string User { get; }
    public string Password { get; }

    public ElasticProvider(string url, string indexName, string user, string password)
    {
        Url = url;
        IndexName = indexName;
        User = user;
        Password = password;
    }
}
