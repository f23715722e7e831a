/*
 * Sets, changes or releases the single ModuleAccess row that records which user holds a module and
 * at what level. A null accessLevel releases the hold, and any other value takes or refreshes it.
 * In both cases a hold by another user, with names compared ignoring case, blocks the call unless
 * force is set. Failures come back as Result errors rather than exceptions.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Entity.Entities.Security;
using Domain.Repository.Security;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.Security;

/// <summary>
/// The edit lock of a module: one user at a time holds it as Owner.
/// </summary>
public class AccessLevelRepository : IAccessLevelRepository
{
    private readonly AppDbContext _context;

    public AccessLevelRepository(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<bool, AppError>> TrySetUserAndAccessLevelInModule(int moduleId, string userName,
        AccessLevelType? accessLevel, bool force, Dictionary<int, AccessLevelType>? userAccessLevels)
    {
        // A blank or whitespace-only name is rejected before any database call.
        if (string.IsNullOrWhiteSpace(userName))
        {
            return Result<bool, AppError>.Failure(new AppError("InvalidUser", "No user given."));
        }

        // Only an explicit Locked entry for the module refuses; a null map or a module missing
        // from the map goes on.
        if (userAccessLevels != null && userAccessLevels.TryGetValue(moduleId, out var level) && level == AccessLevelType.Locked)
        {
            return Result<bool, AppError>.Failure(new AppError("AccessDenied", $"The module {moduleId} is locked for {userName}."));
        }

        try
        {
            // Read with tracking so that the Remove or the field changes below are written by
            // SaveChangesAsync.
            var current = await _context.ModuleAccess.FirstOrDefaultAsync(a => a.ModuleId == moduleId);
            // A row held by the same user, in any letter case, does not count as held by another.
            var heldByOther = current != null && !string.Equals(current.UserName, userName, StringComparison.OrdinalIgnoreCase);

            if (accessLevel == null)
            {
                // Releasing a module nobody holds succeeds without writing.
                if (current == null)
                {
                    return Result<bool, AppError>.Success(true);
                }

                if (heldByOther && !force)
                {
                    return Result<bool, AppError>.Failure(new AppError("ModuleLocked", $"The module {moduleId} is held by {current.UserName}."));
                }

                // With force, another user's hold is removed as well.
                _context.ModuleAccess.Remove(current);
                await _context.SaveChangesAsync();
                return Result<bool, AppError>.Success(true);
            }

            // From here accessLevel has a value. heldByOther implies current is not null, which
            // the null-forgiving operator below relies on.
            if (heldByOther && !force)
            {
                return Result<bool, AppError>.Failure(new AppError("ModuleLocked", $"The module {moduleId} is held by {current!.UserName}."));
            }

            if (current == null)
            {
                _context.ModuleAccess.Add(new ModuleAccessEntity
                {
                    ModuleId = moduleId,
                    UserName = userName,
                    AccessLevel = accessLevel.Value,
                    AcquiredAtUtc = DateTime.UtcNow
                });
            }
            else
            {
                // Overwrites the holder too, so a forced call takes the module from its previous
                // user. The same user calling again just refreshes the level and time.
                current.UserName = userName;
                current.AccessLevel = accessLevel.Value;
                current.AcquiredAtUtc = DateTime.UtcNow;
            }

            await _context.SaveChangesAsync();
            return Result<bool, AppError>.Success(true);
        }
        catch (DbUpdateException)
        {
            // A DbUpdateException from either save is reported as ModuleLocked, not as a database
            // error.
            return Result<bool, AppError>.Failure(new AppError("ModuleLocked", $"The module {moduleId} was taken by another user."));
        }
        catch (Exception ex)
        {
            // Any other exception becomes DatabaseError carrying the exception message.
            return Result<bool, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }
}
