/*
 * Positional record holding a List<int> of module ids as ModuleIds.
 */
namespace Quasator.Next.Services.Controllers.EngineeringProject;

public record AddPerimeterModulesRequest(List<int> ModuleIds);
