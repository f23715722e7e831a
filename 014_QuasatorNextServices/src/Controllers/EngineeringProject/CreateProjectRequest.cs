/*
 * Request body carrying the name and description for creating an engineering project.
 */
namespace Quasator.Next.Services.Controllers.EngineeringProject;

public record CreateProjectRequest(string Name, string Description);
