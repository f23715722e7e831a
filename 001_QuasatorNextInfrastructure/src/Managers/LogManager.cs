/*
 * Reads log entries from two sources: an Elasticsearch index family reached through the search
 * client's provider, and dated log files in a folder under the common application data directory.
 * Neither method throws when its source is absent: a non-Elasticsearch provider, an invalid
 * response or a missing folder each give an empty collection.
 */
using Quasator.Next.Domain.Dtos.Search;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Cake.SemanticSearch.Core;
using Cake.SemanticSearch.Core.Providers.ElasticProvider;
using Elastic.Clients.Elasticsearch;
using static Elastic.Clients.Elasticsearch.JoinField;

namespace Quasator.Next.Infrastructure.Managers
{
    public class LogManager
    {

        public async Task<List<LogDocument>> GetLogs(SemanticSearchClient client, string indexName)
        {
            // Only an Elasticsearch-backed provider is queried; any other provider yields an empty
            // list.
            if (client.Provider is ElasticProvider reader)
                {
                // The wildcard matches every index whose name starts with indexName and a dash,
                // e.g. "app" searches "app-a" and "app-b"; with no sort given, at most 1000 hits
                // come back.
                var response = await reader.ElasticsearchClient.SearchAsync<LogDocument>(s => s
                    .Indices(indexName + "-*")
                    .Size(1000)
                );

                // An invalid response and a search with no hits both return the empty list, so
                // callers cannot tell failure from an absence of logs.
                if (response.IsValidResponse && response.Documents.Any())
                {
                    return response.Documents.ToList();
                }
            }

            return new List<LogDocument>();
        }

        public Dictionary<DateTime, string> GetLogsByDateRange(DateTime? startDate, DateTime? endDate)
        {

            var dirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Fabrikam Labs", "SES Next");
            var filesContent = new Dictionary<DateTime, string>();
            // If either bound is missing, both are replaced by the seven days ending now, even
            // when one of them was given.
            if (startDate is null || endDate is null)
            {
                startDate = DateTime.Now.AddDays(-7);
                endDate = DateTime.Now;
            }
            if (Directory.Exists(dirPath))
            {
                // Subfolders are searched too.
                string[] files = Directory.GetFiles(dirPath, "SES next log*.log", SearchOption.AllDirectories);
                foreach (string file in files)
                {
                    // The name left after removing the prefix must be exactly eight digits read as
                    // year, month and day; files whose names don't fit are skipped.
                    if (DateTime.TryParseExact(
                        Path.GetFileNameWithoutExtension(file).Replace("SES next log", "").Trim(
                        ), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out DateTime fileDate))
                    {
                        // The parsed file date is at midnight, so a file dated on the start day is
                        // kept even when startDate carries a later time of day.
                        if (fileDate >= startDate && fileDate <= endDate)
                        {
                            try
                            {
                                // FileShare.ReadWrite lets a file be read while another process
                                // still has it open for writing.
                                using var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                                using var sr = new StreamReader(fs, Encoding.UTF8);
                                // Results are keyed by date, so when two files in different
                                // subfolders share a date, the one read later replaces the
                                // earlier.
                                filesContent[fileDate] = sr.ReadToEnd();
                            }
                            catch (IOException)
                            {
                                // Only IOException is replaced by this marker; other exceptions
                                // propagate to the caller.
                                filesContent[fileDate] = "[ERROR] I/O";
                            }
                        }
                    }
                }
            }

            return filesContent;
        }


    }
}
