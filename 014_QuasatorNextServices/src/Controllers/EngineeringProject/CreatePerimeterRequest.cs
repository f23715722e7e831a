/*
 * Positional record combining a Name string with a List<int> of ModuleIds.
 */
namespace Quasator.Next.Services.Controllers.EngineeringProject;

public record CreatePerimeterRequest(string Name, List<int> ModuleIds);
