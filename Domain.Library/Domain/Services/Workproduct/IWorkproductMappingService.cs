namespace Domain.Services.Workproduct;

/// <summary>
/// Maps workproducts between the modules' sources and the repository.
/// </summary>
public interface IWorkproductMappingService
{
}
