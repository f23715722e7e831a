namespace Cake.PreservationWatch.Infrastructure.Configuration.OntologyEntities;

/// <summary>
/// Configuration options for ontology entity mapping.
/// </summary>
/// <remarks>
/// <para>
/// <b>Purpose:</b> Provides externalized configuration for URIs, OWL class names, and properties
/// used when publishing assessment results to the ontology repository.
/// </para>
/// </remarks>
public class OntologyMappingOptions
{
    /// <summary>
    /// Configuration section name in appsettings.json.
    /// </summary>
    public const string SectionName = "OntologyMapping";

    /// <summary>
    /// Gets or sets the base URI for ontology entities.
    /// </summary>
    public string BaseUri { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the OWL class URIs for each entity type.
    /// </summary>
    public OntologyClasses Classes { get; set; } = new OntologyClasses();

    /// <summary>
    /// Gets or sets the file storage configuration.
    /// </summary>
    public OntologyFileStorage FileStorage { get; set; } = new OntologyFileStorage();

    /// <summary>
    /// Gets or sets the property URIs for each entity type.
    /// </summary>
    public OntologyProperties Properties { get; set; } = new OntologyProperties();
}
