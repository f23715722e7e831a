/*
 * Positional record with an integer ParentId plus Name and Color strings.
 */
namespace Quasator.Next.Services.Controllers.EngineeringProject;

public record CreateFolderRequest(int ParentId, string Name, string Color);
