using Cake.Next.Domain.Core;
using RichTextManager.Capabilities;

namespace Quasator.Next.Domain.Services.Document;

/// <summary>
/// The rich-text capabilities of a module's source, by module or by one of its workproducts.
/// </summary>
public interface ICapabilitiesService
{
    Task<Result<IRichCapability, AppError>> GetRichCapabilitiesByWorkproductId(int workproductId);

    Task<Result<IRichCapability, AppError>> GetRichCapabilitiesByModuleId(int moduleId);
}
