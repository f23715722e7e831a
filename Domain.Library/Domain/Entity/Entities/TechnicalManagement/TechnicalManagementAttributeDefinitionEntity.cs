namespace Domain.Entity.Entities.TechnicalManagement;

/// <summary>
/// Row of tm_attribute_definitions: an attribute a workproduct type may (or must) carry.
/// </summary>
public class TechnicalManagementAttributeDefinitionEntity
{
    public int Id { get; set; }
    public string TypeInSource { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string? AttributeType { get; set; }
    public bool IsRequired { get; set; }
}
