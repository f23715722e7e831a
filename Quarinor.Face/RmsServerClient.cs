using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Quarinor.Face
{
    /// <summary>
    /// How the DOORS and Integrity faces reach their tool's server: a GET on http://host:port/{tool}/{what}
    /// with the login in a basic authorization header; the answer is one item a line, fields separated by tabs.
    /// A refused login or an unreachable server gives null.
    /// </summary>
    internal static class RmsServerClient
    {
        public static List<string[]> Get(string host, string port, string tool, string what, string login, string password)
        {
            List<string[]> rows = null;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(string.Format("http://{0}:{1}/{2}/{3}", host, port, tool, what));
                request.Timeout = 10000;
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes((login ?? string.Empty) + ":" + (password ?? string.Empty)));
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    rows = new List<string[]>();
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Length > 0)
                        {
                            rows.Add(line.Split('\t'));
                        }
                    }
                }
            }
            catch (WebException)
            {
                rows = null;
            }
            catch (UriFormatException)
            {
                rows = null;
            }

            return rows;
        }
    }
}
