namespace Cake.PreservationWatch.Infrastructure.Configuration.OntologyEntities;

/// <summary>
/// Contains the property names used for an alert in the preservation monitoring ontology.
/// </summary>
public class OntologyProperties
{
    /// <summary>
    /// Gets or sets the rdfs property that holds the alert title.
    /// </summary>
    public string Title { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the ontology property that holds the alert description.
    /// </summary>
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the ontology property that holds the alert priority.
    /// </summary>
    public string Priority { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the ontology property that holds the alert creation date.
    /// </summary>
    public string CreatedAt { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the ontology property that links the alert to its affected format.
    /// </summary>
    public string AffectedFormat { get; set; } = string.Empty;
}
