using Domain.Services.Workproduct;

namespace Infrastructure.Services.Mappeable;

/// <summary>
/// Maps workproducts between the modules' sources and the repository.
/// </summary>
public class WorkproductMappingService : IWorkproductMappingService
{
}
