using Domain.Dto.AttributesGlossary;

namespace Domain.Entity.Entities.Document;

/// <summary>
/// Row of data_elements: a data element of a module's property glossary.
/// </summary>
public class DataElementEntity
{
    public int Id { get; set; }
    public int ModuleId { get; set; }
    public string? Name { get; set; }
    public DataElementType ElementType { get; set; }
    public string? DefaultColumnName { get; set; }
    public string? AttributePropertyType { get; set; }
    public string? EnumTypeDefinitionName { get; set; }
    public string? EnumValues { get; set; }
    public string? SimpleWorkflow { get; set; }
}
