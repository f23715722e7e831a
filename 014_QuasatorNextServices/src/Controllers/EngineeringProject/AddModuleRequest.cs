/*
 * Positional record carrying one integer, RealModuleId, with value-based equality.
 */
namespace Quasator.Next.Services.Controllers.EngineeringProject;

public record AddModuleRequest(int RealModuleId);
