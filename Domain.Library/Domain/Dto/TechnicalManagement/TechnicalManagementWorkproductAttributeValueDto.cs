namespace Domain.Dto.TechnicalManagement;

/// <summary>
/// One attribute value; the field read is the one its AttributeType names.
/// </summary>
public class TechnicalManagementWorkproductAttributeValueDto
{
    public string Name { get; set; } = string.Empty;
    public TechnicalManagementWorkproductAttributeType? AttributeType { get; set; }
    public string? StringValue { get; set; }
    public int? IntegerValue { get; set; }
    public DateTime? DateTimeValue { get; set; }
    public bool? BooleanValue { get; set; }
    public List<string>? StringListValue { get; set; }
    public List<int>? IntegerListValue { get; set; }
}
