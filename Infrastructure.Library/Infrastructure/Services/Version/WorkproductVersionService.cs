/*
 * Keeps numbered snapshots of workproducts in the WorkproductVersions table. Creating a version
 * reads each workproduct in full through the workproduct repository, using the options built by
 * Read, and stores it as JSON under the next version number for that workproduct. Listing versions
 * first asks the repository for the workproduct, so a workproduct it cannot return gives that
 * failure; otherwise it returns the version headers without their content. Reading one version
 * deserializes the stored JSON and treats it as not found when its root is hidden at the caller's
 * access level. Every method turns an exception into a DatabaseError result instead of throwing.
 */
using System.Text.Json;
using Cake.Next.Domain.Core;
using Domain.Dto.Versions;
using Domain.Dto.Workproduct;
using Domain.Entity.Entities.Versions;
using Domain.Filter.Workproduct;
using Domain.Repository.Mappeable.Document;
using Domain.Services.Version;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;
using RichTextManager.Capabilities;

namespace Infrastructure.Services.Version;

/// <summary>
/// The versions of the workproducts in workproduct_versions: each holds the workproduct (with its properties and
/// description) as it was read when the version was made. A workproduct the caller may not read has no versions
/// for them.
/// </summary>
public class WorkproductVersionService : IWorkproductVersionService
{
    private readonly AppDbContext _context;
    private readonly IWorkproductRepository _workproductRepository;

    public WorkproductVersionService(AppDbContext context, IWorkproductRepository workproductRepository)
    {
        _context = context;
        _workproductRepository = workproductRepository;
    }

    public async Task<Result<bool, AppError>> CreateVersionOfElement(int workproductId, string userName, string? versionName,
        WorkproductQueryOptions options, IRichCapability? capability)
    {
        // Wraps the id in a one-element array and uses the batch path, so results and error codes
        // are the same as for the batch form.
        return await CreateVersionsOfElement(new[] { workproductId }, userName, versionName, options, capability);
    }

    public async Task<Result<bool, AppError>> CreateVersionsOfElement(IEnumerable<int> workproductIds, string userName, string? versionName,
        WorkproductQueryOptions options, IRichCapability? capability)
    {
        try
        {
            // Built once and reused for every id; metas and description are always loaded, so the
            // snapshot is complete.
            var read = Read(options, capability);
            // Distinct keeps a repeated id from getting two versions in one call. An empty list
            // writes nothing and still returns success.
            foreach (var workproductId in workproductIds.Distinct())
            {
                var workproduct = await _workproductRepository.GetFullWorkproductById(workproductId, read);
                // A failure stops the loop and returns the repository's code and details. Versions
                // already saved for earlier ids stay, because each one is saved in its own step.
                if (workproduct.IsFailure)
                {
                    return Result<bool, AppError>.Failure(new AppError(workproduct.Error.Code, workproduct.Error.Details));
                }

                // The next number is the highest existing one plus one, or 1 when there is none:
                // existing 1, 2 and 5 give 6. The cast to int? lets MaxAsync return null on no
                // rows instead of throwing.
                var last = await _context.WorkproductVersions.Where(v => v.WorkproductId == workproductId).MaxAsync(v => (int?)v.VersionId) ?? 0;
                // LastModificationDate comes from the workproduct as read, while CreationDate is
                // the moment of the snapshot in UTC. Content is the whole DTO as JSON, which
                // GetVersionContentFromElement reads back.
                _context.WorkproductVersions.Add(new WorkproductVersionEntity
                {
                    WorkproductId = workproductId,
                    VersionId = last + 1,
                    Name = versionName,
                    CreatedBy = userName,
                    CreationDate = DateTime.UtcNow,
                    LastModificationDate = workproduct.Value.LastModificationDate,
                    Content = JsonSerializer.Serialize(workproduct.Value)
                });
                // Saving inside the loop commits each id before the next one is read.
                await _context.SaveChangesAsync();
            }
            return Result<bool, AppError>.Success(true);
        }
        catch (Exception ex)
        {
            // Any exception, whether from the repository, serialization or the database, becomes
            // DatabaseError carrying only the exception message.
            return Result<bool, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<IReadOnlyCollection<VersionDto>, AppError>> GetAllVersionsFromElement(int workproductId, WorkproductQueryOptions options)
    {
        try
        {
            // Passing null makes Read fall back to options.RichCapability. The returned
            // workproduct is not used; this call only checks that it can be read.
            var workproduct = await _workproductRepository.GetFullWorkproductById(workproductId, Read(options, null));
            if (workproduct.IsFailure)
            {
                return Result<IReadOnlyCollection<VersionDto>, AppError>.Failure(new AppError(workproduct.Error.Code, workproduct.Error.Details));
            }

            // Sorted by VersionId ascending. The projection leaves out Content, so the stored JSON
            // is not loaded. No versions gives an empty list, not a failure.
            var versions = await _context.WorkproductVersions.AsNoTracking().Where(v => v.WorkproductId == workproductId)
                .OrderBy(v => v.VersionId)
                .Select(v => new VersionDto
                {
                    VersionId = v.VersionId, WorkproductId = v.WorkproductId, Name = v.Name, CreatedBy = v.CreatedBy,
                    CreationDate = v.CreationDate, LastModificationDate = v.LastModificationDate
                }).ToListAsync();
            return Result<IReadOnlyCollection<VersionDto>, AppError>.Success(versions);
        }
        catch (Exception ex)
        {
            return Result<IReadOnlyCollection<VersionDto>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<WorkproductFullDto, AppError>> GetVersionContentFromElement(int workproductId, int versionId, WorkproductQueryOptions options)
    {
        try
        {
            // Reads the row directly rather than through the repository, so access is judged only
            // from the snapshot itself, below.
            var version = await _context.WorkproductVersions.AsNoTracking()
                .FirstOrDefaultAsync(v => v.WorkproductId == workproductId && v.VersionId == versionId);
            var content = version == null ? null : JsonSerializer.Deserialize<WorkproductFullDto>(version.Content);
            // A missing row, a stored JSON null and a root hidden at the caller's
            // ModuleAccessLevel all give the same NotFound. RootId is the one saved in the
            // snapshot, not the workproduct's current one.
            if (content == null || Infrastructure.QueryUtils.AccessLevelExtensions.IsHidden(content.RootId, options.ModuleAccessLevel))
            {
                return Result<WorkproductFullDto, AppError>.Failure(new AppError("NotFound",
                    $"The version {versionId} of the workproduct {workproductId} was not found."));
            }
            return Result<WorkproductFullDto, AppError>.Success(content);
        }
        catch (Exception ex)
        {
            // Stored JSON that cannot be deserialized also ends up here, reported as
            // DatabaseError.
            return Result<WorkproductFullDto, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    /// <summary>
    /// Only these four settings are given; every other setting of the caller's options keeps the
    /// default of a new WorkproductQueryOptions. A capability passed in takes priority over the one
    /// in options.
    /// </summary>
    private static WorkproductQueryOptions Read(WorkproductQueryOptions options, IRichCapability? capability)
    {
        return new WorkproductQueryOptions
        {
            ModuleAccessLevel = options.ModuleAccessLevel,
            IncludeMetas = true,
            LoadDescription = true,
            RichCapability = capability ?? options.RichCapability
        };
    }
}
