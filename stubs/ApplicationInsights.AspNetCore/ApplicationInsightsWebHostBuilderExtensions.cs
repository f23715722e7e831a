// Stand-in for Microsoft.ApplicationInsights.AspNetCore's web host extension. No telemetry is
// sent: with no instrumentation key configured the real one sends nothing either.
namespace Microsoft.AspNetCore.Hosting
{
    public static class ApplicationInsightsWebHostBuilderExtensions
    {
        /// <summary>
        /// Returns the builder unchanged.
        /// </summary>
        public static IWebHostBuilder UseApplicationInsights(this IWebHostBuilder webHostBuilder)
        {
            return webHostBuilder;
        }
    }
}
