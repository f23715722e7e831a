namespace Cake.PreservationWatch.Infrastructure.Configuration.OntologyEntities;

/// <summary>
/// Contains OWL class URIs for ontology mapping.
/// Represents the classes in the preservation monitoring ontology.
/// </summary>
/// <remarks>
/// <para>
/// <b>Purpose:</b> Stores fully qualified URIs for OWL classes defined in the ontology namespace.
/// </para>
/// <para>
/// <b>Format:</b> {ontology_namespace}{class_name}
/// </para>
/// </remarks>
public class OntologyClasses
{
    /// <summary>
    /// Gets or sets the OWL class URI for PreservationRisk entities.
    /// Represents risk assessment results from the ranking engine.
    /// </summary>
    public string PreservationRisk { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the OWL class URI for ObsolescenceEvaluation entities.
    /// Represents digital obsolescence analysis results.
    /// </summary>
    public string ObsolescenceEvaluation { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the OWL class URI for Strategy entities.
    /// Represents curation strategies applicable to formats.
    /// </summary>
    public string Strategy { get; set; } = string.Empty;
}
