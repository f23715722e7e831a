namespace Domain.Dto.TechnicalManagement;

public class CreateTechnicalManagementWorkproductDto
{
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string TYPE_InSource { get; set; } = string.Empty;
    public List<TechnicalManagementWorkproductAttributeValueDto> Attributes { get; set; } = new();
}
