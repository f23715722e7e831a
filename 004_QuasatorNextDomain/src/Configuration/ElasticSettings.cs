/*
 * Holds a server URI, index and log names, and a user name and password, set one by one after the
 * empty constructor or all at once by the five-argument one.
 */
using System;

namespace Quasator.Next.Domain.Configuration
{
    public class ElasticSettings
    {
        public string Uri { get; set; }
        public string IndexName { get; set; }
        public string LogName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; } 

        public ElasticSettings() { }

        /// <summary>
        /// Stores the five arguments as given; a null stays null.
        /// </summary>
        public ElasticSettings(string uri, string indexName, string logName, string userName, string password)
        {
            Uri = uri;
            IndexName = indexName;
            LogName = logName;
            UserName = userName;
            Password = password;
        }
    }
}
