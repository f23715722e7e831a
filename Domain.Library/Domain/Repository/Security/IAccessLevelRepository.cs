using Cake.Enums;
using Cake.Next.Domain.Core;

namespace Domain.Repository.Security;

public interface IAccessLevelRepository
{
    /// <summary>
    /// Takes (accessLevel Owner) or releases (accessLevel null) the edit lock of a module for a user.
    /// </summary>
    Task<Result<bool, AppError>> TrySetUserAndAccessLevelInModule(int moduleId, string userName, AccessLevelType? accessLevel,
        bool force, Dictionary<int, AccessLevelType>? userAccessLevels);
}
