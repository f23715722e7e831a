// Stand-in for an Elasticsearch server: starts the replacement on the address given (default http://127.0.0.1:9200).
namespace Elasticsearch.Stub;

public static class Program
{
    public static void Main(string[] args)
    {
        var url = args.Length > 0 ? args[0] : "http://127.0.0.1:9200";
        var app = ElasticsearchServer.Create(url);
        Console.WriteLine("Elasticsearch stand-in listening on " + url);
        app.Run();
    }
}
