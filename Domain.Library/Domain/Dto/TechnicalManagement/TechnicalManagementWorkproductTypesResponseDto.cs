namespace Domain.Dto.TechnicalManagement;

public class TechnicalManagementWorkproductTypesResponseDto
{
    public string? SchemaVersion { get; set; }
    public List<TechnicalManagementWorkproductTypeDto> Types { get; set; } = new();
}
