/*
 * Reads and writes workproducts, the entries of a module, together with their meta tags and
 * descriptions. Every public method checks the module involved against the caller's access map:
 * reads through AccessLevelExtensions.IsHidden, writes also through CanWrite. Reads use
 * no-tracking queries and map rows to WorkproductFullDto through ToDto; writes load tracked
 * entities, change them, stamp them through Touch and save once. Descriptions are stored twice, as
 * plain text derived from HTML and as HTML, and HtmlFor decides which form a reader gets.
 */
using System.Net;
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.Cake;
using Domain.Dto.Workproduct;
using Domain.Entity.Entities.Document;
using Domain.Filter.Workproduct;
using Domain.Repository.Mappeable.Document;
using Infrastructure.Data;
using Infrastructure.QueryUtils;
using Infrastructure.Services.TextConverter;
using Microsoft.EntityFrameworkCore;
using RichTextManager.Capabilities;

namespace Infrastructure.RepositoryImplementation.Mappeable.Document;

/// <summary>
/// The workproducts of the modules over AppDbContext (tables workproducts and workproduct_metas). Reads need any
/// access level to the module but None and Locked; writes need Write or Owner. Without access levels every module
/// may be read and written (the service's own calls).
/// </summary>
public class WorkproductRepository : IWorkproductRepository
{
    private readonly AppDbContext _context;

    public WorkproductRepository(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<IEnumerable<WorkproductFullDto>, AppError>> GetWorkproductsByModuleId(int moduleId, WorkproductQueryOptions? options = null)
    {
        // A hidden module is reported as AccessDenied here, while the by-id methods report a
        // hidden workproduct as NotFound.
        if (AccessLevelExtensions.IsHidden(moduleId, options?.ModuleAccessLevel))
            return Failure<IEnumerable<WorkproductFullDto>>(AccessDenied(moduleId));

        // An unknown module id is not an error; it simply yields an empty list.
        var workproducts = await _context.Workproducts.AsNoTracking().Include(w => w.Metas)
            .Where(w => w.RootId == moduleId).OrderBy(w => w.Id).ToListAsync();
        // Metas are always included here; only LoadDescription decides whether DescriptionHtml is
        // filled.
        return Result<IEnumerable<WorkproductFullDto>, AppError>.Success(
            workproducts.Select(w => ToDto(w, true, options?.LoadDescription == true, options)).ToList());
    }

    public async Task<Result<IEnumerable<WorkproductFullDto>, AppError>> GetWorkproductsByCodes(IEnumerable<int> codes, WorkproductQueryOptions? options = null)
    {
        // Duplicate ids are removed first, and unknown ids just produce no row.
        var ids = codes.Distinct().ToList();
        var workproducts = await _context.Workproducts.AsNoTracking().Include(w => w.Metas)
            .Where(w => ids.Contains(w.Id)).OrderBy(w => w.Id).ToListAsync();
        // Workproducts of hidden modules are dropped in memory after loading, without an error, so
        // the result can be shorter than the request; it stays ordered by Id.
        return Result<IEnumerable<WorkproductFullDto>, AppError>.Success(workproducts
            .Where(w => !AccessLevelExtensions.IsHidden(w.RootId, options?.ModuleAccessLevel))
            .Select(w => ToDto(w, true, options?.LoadDescription == true, options)).ToList());
    }

    public async Task<Result<WorkproductFullDto, AppError>> GetFullWorkproductById(int workproductId, WorkproductQueryOptions? options = null)
    {
        var workproduct = await _context.Workproducts.AsNoTracking().Include(w => w.Metas).FirstOrDefaultAsync(w => w.Id == workproductId);
        // Missing and hidden give the same NotFound, so a caller cannot learn that a workproduct
        // exists in a module it cannot see.
        if (workproduct == null || AccessLevelExtensions.IsHidden(workproduct.RootId, options?.ModuleAccessLevel))
            return Failure<WorkproductFullDto>(NotFound(workproductId));
        // Metas here follow options.IncludeMetas; with null options both the metas and
        // DescriptionHtml come back null.
        return Result<WorkproductFullDto, AppError>.Success(
            ToDto(workproduct, options?.IncludeMetas == true, options?.LoadDescription == true, options));
    }

    public async Task<Result<Dictionary<int, string>, AppError>> GetHtmlDescriptionsByIds(int moduleId, List<int> ids, IRichCapability? richCapability, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        if (AccessLevelExtensions.IsHidden(moduleId, moduleAccessLevel))
            return Failure<Dictionary<int, string>>(AccessDenied(moduleId));

        // Ids outside the module are filtered out by the query and are simply absent from the
        // dictionary.
        var descriptions = await _context.Workproducts.AsNoTracking()
            .Where(w => w.RootId == moduleId && ids.Contains(w.Id))
            .Select(w => new { w.Id, w.Description, w.DescriptionHtml })
            .ToListAsync();
        // HtmlFor returns null only when both HTML and text are null, which becomes an empty
        // string; with no HTML, text "a<b" yields "a&lt;b", and stored HTML for a null or
        // HTML-capable source is returned unchanged.
        return Result<Dictionary<int, string>, AppError>.Success(descriptions.ToDictionary(
            w => w.Id, w => HtmlFor(w.DescriptionHtml, w.Description, richCapability) ?? string.Empty));
    }

    public async Task<Result<WorkproductFullDto, AppError>> CreateWorkproduct(string name, string description, int rootArtifactId,
        List<MetadataDto>? metaTags, string? artifact_id_ref, int ref_parent_id, ArtifactTypes artifact_type_jc,
        IRichCapability? rich_capability, string? sesUser, string? title, Dictionary<int, AccessLevelType>? sesUserAccessLevels = null)
    {
        // The checks run in this order: name, module existence, write access, then parent, so a
        // missing module is reported as NotFound even to a caller without access.
        if (string.IsNullOrWhiteSpace(name))
            return Failure<WorkproductFullDto>(new AppError("BadRequest", "A workproduct needs a name."));
        if (!await _context.Modules.AnyAsync(m => m.Id == rootArtifactId))
            return Failure<WorkproductFullDto>(new AppError("NotFound", $"Module {rootArtifactId} not found."));
        if (!CanWrite(rootArtifactId, sesUserAccessLevels))
            return Failure<WorkproductFullDto>(AccessDenied(rootArtifactId));
        // A ref_parent_id of 0 means no parent and is stored as 0; any other parent must already
        // belong to the same module.
        if (ref_parent_id != 0 && !await _context.Workproducts.AnyAsync(w => w.Id == ref_parent_id && w.RootId == rootArtifactId))
            return Failure<WorkproductFullDto>(new AppError("BadRequest", $"Parent {ref_parent_id} is not a workproduct of module {rootArtifactId}."));

        // artifact_type_jc is stored as its integer enum value.
        var workproduct = new WorkproductEntity
        {
            RootId = rootArtifactId,
            ParentId = ref_parent_id,
            Name = name,
            Header = title,
            CodeInSource = artifact_id_ref,
            ArtifactTypeJC = (int)artifact_type_jc,
        };
        SetDescription(workproduct, description, rich_capability);
        // A null metaTags list adds no metas; each DTO is copied into a new entity, and repeated
        // tags become separate rows.
        foreach (var meta in metaTags ?? new List<MetadataDto>())
        {
            workproduct.Metas.Add(new WorkproductMetaEntity
            {
                Tag = meta.Tag,
                Value = meta.Value,
                ValueType = meta.ValueType,
                IsMetaproperty = meta.IsMetaproperty
            });
        }
        // The stamp is set before the single save, so it is part of the insert.
        Touch(workproduct, sesUser);
        _context.Workproducts.Add(workproduct);
        await _context.SaveChangesAsync();
        // The DTO is built without options: all metas are included, and DescriptionHtml is the
        // stored HTML or, when there is none, the encoded plain text.
        return Result<WorkproductFullDto, AppError>.Success(ToDto(workproduct, true, true, null));
    }

    public async Task<Result<WorkproductFullDto, AppError>> UpdateWorkproduct(int workproductId, string? sesUser, UpdateWorkproductDto update,
        IRichCapability? richCapability, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        if (update == null)
            return Failure<WorkproductFullDto>(new AppError("BadRequest", "No update given."));
        // The load is tracked and includes the metas, so the field changes and meta edits below
        // are written by SaveChangesAsync.
        var workproduct = await _context.Workproducts.Include(w => w.Metas).FirstOrDefaultAsync(w => w.Id == workproductId);
        if (workproduct == null || AccessLevelExtensions.IsHidden(workproduct.RootId, moduleAccessLevel))
            return Failure<WorkproductFullDto>(NotFound(workproductId));
        if (!CanWrite(workproduct.RootId, moduleAccessLevel))
            return Failure<WorkproductFullDto>(AccessDenied(workproduct.RootId));

        // A null field means "leave unchanged", so these updates can set values but cannot set a
        // field to null.
        if (update.Name != null) workproduct.Name = update.Name;
        if (update.Header != null) workproduct.Header = update.Header;
        if (update.CodeInSource != null) workproduct.CodeInSource = update.CodeInSource;
        if (update.ParentId != null) workproduct.ParentId = update.ParentId.Value;
        if (update.ArtifactType != null) workproduct.ArtifactTypeJC = (int)update.ArtifactType.Value;
        // Both description forms are rewritten together, so they stay in step.
        if (update.HtmlDescription != null) SetDescription(workproduct, update.HtmlDescription, richCapability);

        foreach (var operation in update.PropertyOperations ?? new List<PropertyOperationDto>())
        {
            // Tags match ignoring case, and operations apply in list order, so a later one wins:
            // setting "Status" and then removing "status" leaves no Status meta.
            var meta = workproduct.Metas.FirstOrDefault(m => string.Equals(m.Tag, operation.Tag, StringComparison.OrdinalIgnoreCase));
            if (operation.Op == PropertyOperationType.RemoveProperty)
            {
                // Removing a tag that is not there is a no-op, not an error.
                if (meta != null) workproduct.Metas.Remove(meta);
                continue;
            }

            if (meta == null)
            {
                // A new meta takes the operation's casing of the tag, while an existing one keeps
                // its stored casing, because only the value fields are overwritten.
                meta = new WorkproductMetaEntity { Tag = operation.Tag };
                workproduct.Metas.Add(meta);
            }
            meta.Value = operation.Value;
            meta.ValueType = operation.ValueType;
            meta.IsMetaproperty = operation.IsMetaproperty;
        }

        // The stamp is renewed even when the update changed nothing.
        Touch(workproduct, sesUser);
        await _context.SaveChangesAsync();
        return Result<WorkproductFullDto, AppError>.Success(ToDto(workproduct, true, true, null));
    }

    public async Task<Result<WorkproductFullDto, AppError>> DeleteWorkproduct(int workproductId, string? sesUser, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        var workproduct = await _context.Workproducts.Include(w => w.Metas).FirstOrDefaultAsync(w => w.Id == workproductId);
        if (workproduct == null || AccessLevelExtensions.IsHidden(workproduct.RootId, moduleAccessLevel))
            return Failure<WorkproductFullDto>(NotFound(workproductId));
        if (!CanWrite(workproduct.RootId, moduleAccessLevel))
            return Failure<WorkproductFullDto>(AccessDenied(workproduct.RootId));

        // The DTO is built before the removal, while the entity and its metas are still loaded,
        // because it is what the caller gets back.
        var deleted = ToDto(workproduct, true, true, null);
        // The children move up to the deleted workproduct's parent.
        foreach (var child in await _context.Workproducts.Where(w => w.ParentId == workproductId).ToListAsync())
            child.ParentId = workproduct.ParentId;
        // Only direct children were moved; their own children keep pointing at them.
        _context.Workproducts.Remove(workproduct);
        // The reparenting and the removal reach the database in the same SaveChangesAsync call.
        await _context.SaveChangesAsync();
        return Result<WorkproductFullDto, AppError>.Success(deleted);
    }

    public async Task<Result<byte[]?, AppError>> GetSnapshotById(int workproductId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        var workproduct = await _context.Workproducts.AsNoTracking()
            .Where(w => w.Id == workproductId)
            .Select(w => new { w.RootId, w.Snapshot })
            .FirstOrDefaultAsync();
        if (workproduct == null || AccessLevelExtensions.IsHidden(workproduct.RootId, moduleAccessLevel))
            return Failure<byte[]?>(NotFound(workproductId));
        // Only RootId and Snapshot were read; a workproduct without a snapshot returns success
        // with null, not a failure.
        return Result<byte[]?, AppError>.Success(workproduct.Snapshot);
    }

    public async Task<Result<bool, AppError>> SetSnapshot(int workproductId, byte[] snapshot, string? sesUser, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        var workproduct = await _context.Workproducts.FirstOrDefaultAsync(w => w.Id == workproductId);
        if (workproduct == null || AccessLevelExtensions.IsHidden(workproduct.RootId, moduleAccessLevel))
            return Failure<bool>(NotFound(workproductId));
        if (!CanWrite(workproduct.RootId, moduleAccessLevel))
            return Failure<bool>(AccessDenied(workproduct.RootId));

        // The whole snapshot is replaced, and Touch records the change.
        workproduct.Snapshot = snapshot;
        Touch(workproduct, sesUser);
        await _context.SaveChangesAsync();
        return Result<bool, AppError>.Success(true);
    }

    public async Task<Result<string, AppError>> GetPhysicalNameByWorkproductId(int workproductId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        var workproduct = await _context.Workproducts.AsNoTracking()
            .Where(w => w.Id == workproductId)
            .Select(w => new { w.RootId, w.CodeInSource })
            .FirstOrDefaultAsync();
        if (workproduct == null || AccessLevelExtensions.IsHidden(workproduct.RootId, moduleAccessLevel))
            return Failure<string>(NotFound(workproductId));
        // A blank code in the source is a NotFound failure, with a message that differs from a
        // missing workproduct.
        if (string.IsNullOrWhiteSpace(workproduct.CodeInSource))
            return Failure<string>(new AppError("NotFound", $"Workproduct {workproductId} has no code in its source."));
        return Result<string, AppError>.Success(workproduct.CodeInSource);
    }

    /// <summary>
    /// No map means full access; with a map, {5: Write} or {5: Owner} allows module 5, while an
    /// absent key or any other level refuses it.
    /// </summary>
    private static bool CanWrite(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel)
        => moduleAccessLevel == null
           || (moduleAccessLevel.TryGetValue(moduleId, out var level) && (level == AccessLevelType.Write || level == AccessLevelType.Owner));

    private static void Touch(WorkproductEntity workproduct, string? sesUser)
    {
        // A null sesUser clears the last-modified user; the time is UTC.
        workproduct.LastModifiedBy = sesUser;
        workproduct.LastModificationDate = DateTime.UtcNow;
    }

    /// <summary>
    /// Keeps the description as plain text and as HTML; a source without HTML keeps the plain text only.
    /// </summary>
    private static void SetDescription(WorkproductEntity workproduct, string? html, IRichCapability? richCapability)
    {
        // ToPlainText passes null through, so a null html clears both forms.
        workproduct.Description = ToPlainText(html);
        // With a null richCapability, null == false is false, so the HTML is kept; only a
        // capability reporting SupportsHtml false drops it.
        workproduct.DescriptionHtml = richCapability?.SupportsHtml == false ? null : html;
    }

    /// <summary>
    /// The HTML of a description; the plain text, encoded, when no HTML is kept or the source takes none.
    /// </summary>
    private static string? HtmlFor(string? html, string? text, IRichCapability? richCapability)
        => html == null || richCapability?.SupportsHtml == false
            ? (text == null ? null : WebUtility.HtmlEncode(text))
            : html;

    /// <summary>
    /// HtmlToPlainText is only called for non-null input.
    /// </summary>
    private static string? ToPlainText(string? html) => html == null ? null : TextConverterService.HtmlToPlainText(html);

    private static WorkproductFullDto ToDto(WorkproductEntity workproduct, bool includeMetas, bool loadDescription, WorkproductQueryOptions? options)
    {
        // A null MetaPropertyFilter keeps every tag; otherwise tags match the filter ignoring
        // case, so the filter ["status"] keeps "Status".
        var filter = options?.MetaPropertyFilter;
        // Metas are sorted by Id, and includeMetas false yields null rather than an empty list;
        // DescriptionHtml stays null unless loadDescription is set.
        return new WorkproductFullDto
        {
            Id = workproduct.Id,
            Name = workproduct.Name,
            Header = workproduct.Header,
            Description = workproduct.Description,
            DescriptionHtml = loadDescription ? HtmlFor(workproduct.DescriptionHtml, workproduct.Description, options?.RichCapability) : null,
            CodeInSource = workproduct.CodeInSource,
            RootId = workproduct.RootId,
            ParentId = workproduct.ParentId,
            ArtifactTypeJC = workproduct.ArtifactTypeJC,
            LastModificationDate = workproduct.LastModificationDate,
            LastModifiedBy = workproduct.LastModifiedBy,
            Metas = includeMetas
                ? workproduct.Metas
                    .Where(m => filter == null || filter.Contains(m.Tag, StringComparer.OrdinalIgnoreCase))
                    .OrderBy(m => m.Id)
                    .Select(m => new MetadataDto { Tag = m.Tag, Value = m.Value, ValueType = m.ValueType, IsMetaproperty = m.IsMetaproperty })
                    .ToList()
                : null
        };
    }

    /// <summary>
    /// Also used for workproducts in hidden modules, so those look missing.
    /// </summary>
    private static AppError NotFound(int workproductId) => new("NotFound", $"Workproduct {workproductId} not found.");

    private static AppError AccessDenied(int moduleId) => new("AccessDenied", $"No access to module {moduleId}.");

    /// <summary>
    /// Shorthand that fixes AppError as the error type.
    /// </summary>
    private static Result<T, AppError> Failure<T>(AppError error) => Result<T, AppError>.Failure(error);
}
