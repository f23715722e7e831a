/*
 * Request record carrying an optional list of property names, null by default.
 */
namespace Quasator.Next.Services.Controllers.Document;

public record ModuleWorkproductsRequest(List<string>? Properties = null);
