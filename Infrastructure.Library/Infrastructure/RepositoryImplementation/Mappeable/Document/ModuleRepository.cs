/*
 * Reads modules and their metadata from AppDbContext, leaving out modules that the caller's access
 * map hides. GetModulesByCodes is the shared path: GetModules and GetModulesByName first collect
 * matching ids and then pass them through it, so the access filter and the ModuleDto projection
 * live in one place. The capability, metadata and connector lookups take a module id and no access
 * map. Every method returns a Result, with NotFound failures for missing data.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Constants;
using Domain.Dto.Cake;
using Domain.Dto.Module;
using Domain.Model.Cake;
using Domain.Repository.Mappeable.Document;
using Infrastructure.Data;
using Infrastructure.QueryUtils;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.Mappeable.Document;

/// <summary>
/// The modules of the repository, seen through the caller's module access levels.
/// </summary>
public class ModuleRepository : IModuleRepository
{
    private readonly AppDbContext _context;

    public ModuleRepository(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<IEnumerable<ModuleDto>, AppError>> GetModulesByCodes(IEnumerable<int> codes, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // Access filtering runs on the id list before any query, and duplicate codes are dropped.
        var ids = codes.FilterByModuleAccess(moduleAccessLevel, c => c)!.Distinct().ToList();
        try
        {
            // CodeInSas is filled from the module's Id, so both fields always hold the same
            // number.
            var modules = await _context.Modules.AsNoTracking()
                .Where(m => ids.Contains(m.Id))
                .Select(m => new ModuleDto { Id = m.Id, Name = m.Name, CodeInSource = m.CodeInSource, CodeInSas = m.Id })
                .ToListAsync();
            return Result<IEnumerable<ModuleDto>, AppError>.Success(modules);
        }
        catch (Exception ex)
        {
            // Only the query inside this try is caught, and a failure there becomes a
            // DatabaseError carrying the exception message.
            return Result<IEnumerable<ModuleDto>, AppError>.Failure(new AppError("DatabaseError", ex.Message));
        }
    }

    public async Task<Result<IEnumerable<ModuleDto>, AppError>> GetModules(Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
        => await GetModulesByCodes(await _context.Modules.AsNoTracking().Select(m => m.Id).ToListAsync(), moduleAccessLevel);

    public async Task<Result<IEnumerable<ModuleDto>, AppError>> GetModulesByName(string? name, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        if (string.IsNullOrWhiteSpace(name))
            return Result<IEnumerable<ModuleDto>, AppError>.Failure(new AppError("BadRequest", "A module name is required."));
        // The trimmed text is matched as a substring of the name, so "  Core " finds "Core
        // Services" and "Main Core".
        var text = name.Trim();
        return await GetModulesByCodes(await _context.Modules.AsNoTracking().Where(m => m.Name.Contains(text)).Select(m => m.Id).ToListAsync(), moduleAccessLevel);
    }

    public async Task<Result<List<int>, AppError>> GetDocumentJcsByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // A hidden module and a missing one give the same failure, so the caller cannot tell them
        // apart.
        if (AccessLevelExtensions.IsHidden(moduleId, moduleAccessLevel) || !await _context.Modules.AnyAsync(m => m.Id == moduleId))
            return Result<List<int>, AppError>.Failure(new AppError("NotFound", $"Module {moduleId} not found or access denied."));
        var jcs = await _context.Workproducts.AsNoTracking()
            .Where(w => w.RootId == moduleId && w.ArtifactTypeJC != null)
            .Select(w => w.ArtifactTypeJC!.Value)
            .Distinct()
            .ToListAsync();
        // Distinct runs in the database and the sort in memory afterwards, so stored values 7, 3,
        // 7 come back as [3, 7].
        return Result<List<int>, AppError>.Success(jcs.OrderBy(jc => jc).ToList());
    }

    public async Task<Result<string, AppError>> GetSerializedCapabilitiesByModuleId(int moduleId)
    {
        var capabilities = await _context.Modules.AsNoTracking().Where(m => m.Id == moduleId).Select(m => m.SerializedCapabilities).FirstOrDefaultAsync();
        // A missing module and a null or blank capability string both end in the same NotFound
        // failure.
        return string.IsNullOrWhiteSpace(capabilities)
            ? Result<string, AppError>.Failure(new AppError("NotFound", $"Module {moduleId} has no capabilities."))
            : Result<string, AppError>.Success(capabilities);
    }

    public async Task<Result<string, AppError>> GetSerializedCapabilitiesByWorkproductId(int workproductId)
    {
        // Casting RootId to int? makes a missing workproduct yield null instead of 0, which would
        // read as module id 0.
        var moduleId = await _context.Workproducts.AsNoTracking().Where(w => w.Id == workproductId).Select(w => (int?)w.RootId).FirstOrDefaultAsync();
        return moduleId == null
            ? Result<string, AppError>.Failure(new AppError("NotFound", $"Workproduct {workproductId} not found."))
            : await GetSerializedCapabilitiesByModuleId(moduleId.Value);
    }

    public async Task<Result<IEnumerable<ModuleDto>, AppError>> GetModulesByCode(int moduleId)
    {
        var modules = await _context.Modules.AsNoTracking()
            .Where(m => m.Id == moduleId)
            .Select(m => new ModuleDto { Id = m.Id, Name = m.Name, CodeInSource = m.CodeInSource, CodeInSas = m.Id })
            .ToListAsync();
        // Metadata costs one extra query per module in the list.
        foreach (var module in modules)
        {
            // Each tag is ordered by name and reported with ValueType String, whatever type it was
            // stored with.
            module.Metas = await _context.ModuleMetas.AsNoTracking()
                .Where(m => m.ModuleId == module.Id)
                .OrderBy(m => m.Tag)
                .Select(m => new MetadataDto { Tag = m.Tag, Value = m.Value, ValueType = MetaTagValueType.String })
                .ToListAsync();
        }
        return Result<IEnumerable<ModuleDto>, AppError>.Success(modules);
    }

    public async Task<Result<string, AppError>> GetDocumentConnectorIdentifier(int moduleId)
    {
        var identifier = await _context.ModuleMetas.AsNoTracking()
            .Where(m => m.ModuleId == moduleId && m.Tag == DocumentConstants.CONNECTION_IDENTIFIER_TAG)
            .Select(m => m.Value)
            .FirstOrDefaultAsync();
        // Only a missing tag row fails; an empty stored value is returned as success.
        return identifier == null
            ? Result<string, AppError>.Failure(new AppError("NotFound", $"Module {moduleId} has no connector identifier."))
            : Result<string, AppError>.Success(identifier);
    }
}
