namespace Domain.Repository.Mappeable.Document;

/// <summary>
/// The workproducts of the modules. Its members come with the workproduct routes.
/// </summary>
public interface IWorkproductRepository
{
}
