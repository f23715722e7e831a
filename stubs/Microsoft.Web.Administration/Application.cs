// Stand-in for IIS's Application: the pool a site's application runs in.
namespace Microsoft.Web.Administration
{
    public sealed class Application
    {
        public string ApplicationPoolName { get; set; }
    }
}
