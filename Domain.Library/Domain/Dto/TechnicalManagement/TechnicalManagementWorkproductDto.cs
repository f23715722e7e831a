namespace Domain.Dto.TechnicalManagement;

/// <summary>
/// A technical-management workproduct as the repository stores it: its type and attribute values.
/// </summary>
public class TechnicalManagementWorkproductDto
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string TYPE_InSource { get; set; } = string.Empty;
    public List<TechnicalManagementWorkproductAttributeValueDto> Attributes { get; set; } = new();
}
