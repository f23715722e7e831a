using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Module;

namespace Domain.Repository.Mappeable.Document;

/// <summary>
/// The modules of the repository, seen through the caller's module access levels.
/// </summary>
public interface IModuleRepository
{
    /// <summary>
    /// The modules with these ids that the access levels let the caller see (all of them when none are given).
    /// </summary>
    Task<Result<IEnumerable<ModuleDto>, AppError>> GetModulesByCodes(IEnumerable<int> codes, Dictionary<int, AccessLevelType>? moduleAccessLevel = null);
}
