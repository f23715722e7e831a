/*
 * Request record carrying only the new description text for a workproduct.
 */
namespace Quasator.Next.Services.Controllers.Document;

public record UpdateWorkproductDescriptionRequest(string Description);
