using Cake.PreservationWatch.Core.Entities;

namespace Cake.PreservationWatch.Infrastructure.AI;

/// <summary>
/// Responsible for constructing structured prompts to be sent to an LLM for analyzing
/// scraped data and identifying preservation-relevant insights.
/// </summary>
public static class LlmPromptCreation
{
    /// <summary>
    /// Builds the data prompt by combining system instructions with formatted scraped data.
    /// </summary>
    /// <param name="scrapedDataList">List of scraped data items to analyze for obsolescence alerts</param>
    /// <returns>Complete prompt string containing system instructions and formatted data</returns>
    /// <exception cref="ArgumentNullException">Thrown when scrapedDataList is null</exception>
    public static string BuildDataPrompt(IReadOnlyList<ScrapedData> scrapedDataList)
    {
        // An empty list is not an error; it gets a short prompt asking for "[]".
        ArgumentNullException.ThrowIfNull(scrapedDataList, nameof(scrapedDataList));

        if (scrapedDataList.Count == 0)
            return "No scraped data provided. Return an empty JSON array: []";

        var sb = new System.Text.StringBuilder();

        sb.AppendLine("Analyze the following scraped data entries for obsolescence signals.");
        // The total and the one-based "Entry i of n" headers let the model tell entries apart; for
        // 3 items the headers run 1 of 3 to 3 of 3.
        sb.AppendLine($"Total entries to analyze: {scrapedDataList.Count}");
        sb.AppendLine();
        sb.AppendLine("=======================================");

        for (int i = 0; i < scrapedDataList.Count; i++)
        {
            var data = scrapedDataList[i];
            sb.AppendLine($"--- Entry {i + 1} of {scrapedDataList.Count} ---");
            sb.AppendLine($"Source URL: {data.SourceUrl}");
            sb.AppendLine($"Scraper: {data.ScraperName}");

            // Empty keyword and metadata sections are left out instead of printed with no values.
            if (data.Keywords.Count > 0)
                sb.AppendLine($"Keywords: {string.Join(", ", data.Keywords)}");

            if (data.Metadata.Count > 0)
            {
                sb.AppendLine("Metadata:");
                foreach (var kvp in data.Metadata)
                {
                    sb.AppendLine($"  {kvp.Key}: {kvp.Value}");
                }
            }

            sb.AppendLine();
            sb.AppendLine("Content:");
            // Content goes in verbatim, with no length limit, so large pages give large prompts.
            sb.AppendLine(data.Content);
            sb.AppendLine("=======================================");
            sb.AppendLine();
        }

        // The prompt asks for JSON, but the callers shown here never parse a response.
        sb.AppendLine("Respond ONLY with the JSON array of detected obsolescence alert candidates.");

        return sb.ToString();
    }
}
