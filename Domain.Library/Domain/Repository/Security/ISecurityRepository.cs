using Cake.Next.Domain.Core;
using Domain.Dto.Security;

namespace Domain.Repository.Security;

public interface ISecurityRepository
{
    /// <summary>
    /// Every module role with its users and rules.
    /// </summary>
    Task<Result<IEnumerable<RoleRule>, AppError>> GetSESRolesAndRules();
}
