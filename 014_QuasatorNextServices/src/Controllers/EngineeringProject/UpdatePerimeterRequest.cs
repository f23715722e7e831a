/*
 * Positional record pairing a Name string with a List<int> called FilteredModuleIds.
 */
namespace Quasator.Next.Services.Controllers.EngineeringProject;

public record UpdatePerimeterRequest(string Name, List<int> FilteredModuleIds);
