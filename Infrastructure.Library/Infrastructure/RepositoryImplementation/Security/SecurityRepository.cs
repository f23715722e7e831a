/*
 * Reads all security roles with their users and rules and returns one RoleRule per role in role Id
 * order, listing users by their UserCode and rules by type and name; any exception becomes a
 * DatabaseError.
 */
using Cake.Next.Domain.Core;
using Domain.Dto.Security;
using Domain.Repository.Security;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.Security;

public class SecurityRepository : ISecurityRepository
{
    private readonly AppDbContext _context;

    public SecurityRepository(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<IEnumerable<RoleRule>, AppError>> GetSESRolesAndRules()
    {
        try
        {
            // Both collections are loaded with the roles, so the mapping below runs in memory over
            // the loaded lists.
            var roles = await _context.SecurityRoles
                .AsNoTracking()
                .Include(r => r.Users)
                .Include(r => r.Rules)
                .OrderBy(r => r.Id)
                .ToListAsync();

            // ToList runs the mapping inside the try, so a fault while mapping is caught too.
            IEnumerable<RoleRule> result = roles.Select(r => new RoleRule
            {
                RoleId = r.Id,
                RoleName = r.Name,
                ModuleId = r.ModuleId,
                AccessLevel = r.AccessLevel,
                QUASATORUsers = r.Users.Select(u => u.UserCode).ToList(),
                Rules = r.Rules.Select(u => new SecurityRuleDto { RuleType = u.RuleType, RuleName = u.RuleName }).ToList()
            }).ToList();

            return Result<IEnumerable<RoleRule>, AppError>.Success(result);
        }
        catch (Exception ex)
        {
            return Result<IEnumerable<RoleRule>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }
}
