namespace Quasator.Next.Domain.Dtos.Preservation;

/// <summary>
/// Represents an alert about a technical artifact (format and version) that requires attention
/// </summary>
public class AlertDto
{
    /// <summary>
    /// Gets or sets the unique identifier of the alert
    /// </summary>
    public string Id { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the name of the alert/technical artifact (format)
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the description of the content or cause for the alert
    /// </summary>
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the technical artifact format name (e.g., "PDF", "DOCX", "JPG")
    /// </summary>
    public string AffectedFormat { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the version that is currently in use
    /// </summary>
    public string CurrentVersion { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the recommended version to transition to
    /// </summary>
    public string RecommendedVersion { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the source URL where the information was obtained
    /// </summary>
    public string SourceUrl { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the criticality level
    /// </summary>
    public string Priority { get; set; } = "Low";

    /// <summary>
    /// Gets or sets the date and time when the alert was created
    /// </summary>
    public DateTimeOffset CreatedAt { get; set; }

    /// <summary>
    /// Gets or sets the number of items affected by this alert
    /// </summary>
    public int AffectedItemsCount { get; set; }

    /// <summary>
    /// Gets or sets the priority score calculated from severity, confidence, and impact
    /// </summary>
    public double PriorityScore { get; set; }

    /// <summary>
    /// Gets or sets the action plan or recommendation for addressing this alert
    /// </summary>
    public string ActionPlan { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets whether the alert has been acknowledged
    /// </summary>
    public bool IsAcknowledged { get; set; }

    /// <summary>
    /// Gets or sets the date and time when the alert was acknowledged
    /// </summary>
    public DateTimeOffset? AcknowledgedAt { get; set; }
}
