namespace Domain.Dto.AttributesGlossary;

/// <summary>
/// A data element of a module's property glossary: an attribute definition, or an enum or workflow type that
/// attribute definitions name.
/// </summary>
public class DataElementDto
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public DataElementType TypeOfDataElement { get; set; }

    /// <summary>
    /// The property tag an attribute definition stands for on the workproducts.
    /// </summary>
    public string? DefaultColumnName { get; set; }

    /// <summary>
    /// The type of an attribute definition's values (e.g. System.String).
    /// </summary>
    public string? AttributePropertyTypeAsString { get; set; }

    /// <summary>
    /// The enum or workflow type an attribute definition takes its values from.
    /// </summary>
    public string? EnumTypeDefinitionName { get; set; }

    /// <summary>
    /// An enum type's values: {MEDATA}value{/MEDATA} pieces, gzip-compressed and base64-encoded.
    /// </summary>
    public string? EnumValues { get; set; }

    /// <summary>
    /// A workflow type's states, as JSON (group: state: next states).
    /// </summary>
    public string? SimpleWorkflowAsString { get; set; }

    /// <summary>
    /// The values of the enum type an attribute definition names, by rank (filled by the service's callers).
    /// </summary>
    public Dictionary<int, string>? EnumValuesProcessed { get; set; }

    /// <summary>
    /// The states of the workflow type an attribute definition names (filled by the service's callers).
    /// </summary>
    public Dictionary<string, List<string>>? WorkFlowValuesProcessedString { get; set; }
}
