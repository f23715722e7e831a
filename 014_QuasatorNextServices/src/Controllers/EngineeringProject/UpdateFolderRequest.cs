/*
 * Positional record carrying Name and Color strings, with no id of its own.
 */
namespace Quasator.Next.Services.Controllers.EngineeringProject;

public record UpdateFolderRequest(string Name, string Color);
