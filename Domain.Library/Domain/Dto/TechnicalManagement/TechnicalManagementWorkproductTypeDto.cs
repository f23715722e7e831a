namespace Domain.Dto.TechnicalManagement;

public class TechnicalManagementWorkproductTypeDto
{
    public string? TYPE_InSource { get; set; }
    public string? DisplayName { get; set; }
    public bool IsPredefined { get; set; }
    public TechnicalManagementAttributeSource Source { get; set; }
    public List<TechnicalManagementWorkproductAttributeDefinitionDto> Attributes { get; set; } = new();
}
