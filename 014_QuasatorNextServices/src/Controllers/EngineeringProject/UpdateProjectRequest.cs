/*
 * Positional record carrying two strings, Name and Description, with value-based equality.
 */
namespace Quasator.Next.Services.Controllers.EngineeringProject;

public record UpdateProjectRequest(string Name, string Description);
