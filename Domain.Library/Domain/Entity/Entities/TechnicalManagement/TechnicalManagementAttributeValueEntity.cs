namespace Domain.Entity.Entities.TechnicalManagement;

/// <summary>
/// Row of tm_attribute_values: one attribute of a workproduct; list values are kept as JSON.
/// </summary>
public class TechnicalManagementAttributeValueEntity
{
    public int Id { get; set; }
    public int WorkproductId { get; set; }
    public string Name { get; set; } = string.Empty;
    public int AttributeType { get; set; }
    public string? StringValue { get; set; }
    public int? IntegerValue { get; set; }
    public DateTime? DateTimeValue { get; set; }
    public bool? BooleanValue { get; set; }
    public string? ListValue { get; set; }
}
