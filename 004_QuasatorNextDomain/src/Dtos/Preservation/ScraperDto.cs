namespace Quasator.Next.Domain.Dtos.Preservation;

/// <summary>
/// Represents a scraper configuration for preservation watching
/// </summary>
public class ScraperDto
{
    /// <summary>
    /// Gets or sets the unique identifier of the scraper
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// Gets or sets the name of the scraper
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the purpose and features of the scraper
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets the version of the scraper
    /// </summary>
    public string Version { get; set; }

    /// <summary>
    /// Gets or sets the URL to which this scraper is applied
    /// </summary>
    public string TargetUrl { get; set; }

    /// <summary>
    /// Gets or sets whether the scraper is enabled
    /// </summary>
    public bool IsEnabled { get; set; }

    /// <summary>
    /// Gets or sets the DLL code of the scraper
    /// </summary>
    public byte[] ScrapperCode { get; set; }

    /// <summary>
    /// Gets or sets the dependencies for the scraper (DTO)
    /// </summary>
    public Dictionary<string, byte[]> AuxiliaryAssemblies { get; set; }
}
