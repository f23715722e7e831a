// Stand-in for OSLC4Net's client: reads a resource document from the server with basic
// credentials. The stand-in server (stubs/DngServer) answers JSON documents.
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace OSLC4Net.Client
{
    public class OslcClient : IDisposable
    {
        private readonly HttpClient client = new HttpClient();

        public OslcClient(string user, string password)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.UTF8.GetBytes((user ?? string.Empty) + ":" + (password ?? string.Empty))));
        }

        /// <summary>
        /// The document at the URL, or null when the server answers 404.
        /// Other failures throw (a refused login is an UnauthorizedAccessException).
        /// </summary>
        public string GetResource(string url)
        {
            using (HttpResponseMessage response = client.GetAsync(url).Result)
            {
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    return null;
                }
                if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw new UnauthorizedAccessException("The server refused the credentials: " + url);
                }
                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsStringAsync().Result;
            }
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
