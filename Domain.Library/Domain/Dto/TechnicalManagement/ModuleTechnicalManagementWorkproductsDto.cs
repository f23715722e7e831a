namespace Domain.Dto.TechnicalManagement;

public class ModuleTechnicalManagementWorkproductsDto
{
    public string ModuleName { get; set; } = string.Empty;
    public List<TechnicalManagementWorkproductDto> Workproducts { get; set; } = new();
}
