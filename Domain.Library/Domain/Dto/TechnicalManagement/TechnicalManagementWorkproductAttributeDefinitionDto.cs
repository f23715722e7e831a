namespace Domain.Dto.TechnicalManagement;

public class TechnicalManagementWorkproductAttributeDefinitionDto
{
    public string Name { get; set; } = string.Empty;
    public string? Type { get; set; }
    public bool IsRequired { get; set; }
}
