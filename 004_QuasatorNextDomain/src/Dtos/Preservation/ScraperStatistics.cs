namespace Quasator.Next.Domain.Dtos.Preservation;

/// <summary>
/// Contains aggregated statistics about scrapers in the preservation system
/// </summary>
public class ScraperStatistics
{
    /// <summary>
    /// Gets or sets the total number of scrapers in the system
    /// </summary>
    public int TotalScrapers { get; set; }

    /// <summary>
    /// Gets or sets the number of enabled scrapers
    /// </summary>
    public int EnabledScrapers { get; set; }

    /// <summary>
    /// Gets or sets the number of disabled scrapers
    /// </summary>
    public int DisabledScrapers { get; set; }
}
