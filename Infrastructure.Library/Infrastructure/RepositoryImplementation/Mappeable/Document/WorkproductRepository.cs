using Domain.Repository.Mappeable.Document;

namespace Infrastructure.RepositoryImplementation.Mappeable.Document;

/// <summary>
/// The workproducts of the modules. Its members come with the workproduct routes.
/// </summary>
public class WorkproductRepository : IWorkproductRepository
{
}
