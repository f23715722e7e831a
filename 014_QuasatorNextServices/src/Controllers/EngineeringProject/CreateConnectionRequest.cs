/*
 * Positional record pairing a ParentId with a RealModuleId, both integers.
 */
namespace Quasator.Next.Services.Controllers.EngineeringProject;

public record CreateConnectionRequest(int ParentId, int RealModuleId);
