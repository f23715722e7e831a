/*
 * Reads property data of a module for callers that pass a per-module access map. It returns the
 * glossary definitions, the module's raw other-attribute text, the distinct workproduct meta tags,
 * and an image decoded from one meta value. Every entry point first asks
 * AccessLevelExtensions.IsHidden about the module, and it answers a hidden module with the same
 * NotFound error as a missing one. GetGlossaryPropertyTagsByModuleId builds on
 * GetAllPropertyDefinitionsByModuleId and inherits its checks.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.AttributesGlossary;
using Domain.Services.PropertiesGlossary;
using Infrastructure.Data;
using Infrastructure.QueryUtils;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Services.PropertiesGlossary;

/// <summary>
/// The properties of a module over AppDbContext: its glossary (data_elements), its source's attribute
/// definitions (modules), the tags and values of its workproducts (workproduct_metas).
/// </summary>
public class DocumentPropertiesService : IDocumentPropertiesService
{
    private readonly AppDbContext _context;

    public DocumentPropertiesService(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<List<string>, AppError>> GetGlossaryPropertyTagsByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        // Reuses the definitions query, so hidden or missing modules fail here with the same
        // error.
        var definitions = await GetAllPropertyDefinitionsByModuleId(moduleId, moduleAccessLevel);
        if (definitions.IsFailure) return Result<List<string>, AppError>.Failure(definitions.Error);
        // Keeps attribute definitions in Id order, prefers DefaultColumnName over Name, trims, and
        // drops empty tags. It removes case-insensitive duplicates keeping the first, so "Status"
        // followed by " status " yields only "Status". An empty but non-null DefaultColumnName is
        // not replaced by Name, so its element yields no tag.
        return Result<List<string>, AppError>.Success(definitions.Value
            .Where(d => d.TypeOfDataElement == DataElementType.AttributeDefinition)
            .Select(d => (d.DefaultColumnName ?? d.Name)?.Trim())
            .Where(tag => !string.IsNullOrEmpty(tag))
            .Select(tag => tag!)
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList());
    }

    public async Task<Result<string, AppError>> GetAllOtherAttributeDefinitionsByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        // Checked before the query, so a hidden module costs no database call.
        if (AccessLevelExtensions.IsHidden(moduleId, moduleAccessLevel)) return Result<string, AppError>.Failure(ModuleNotFound(moduleId));
        var module = await _context.Modules.AsNoTracking().FirstOrDefaultAsync(m => m.Id == moduleId);
        // A null OtherAttributeDefinitions comes back as an empty string.
        return module == null
            ? Result<string, AppError>.Failure(ModuleNotFound(moduleId))
            : Result<string, AppError>.Success(module.OtherAttributeDefinitions ?? string.Empty);
    }

    public async Task<Result<List<string>, AppError>> GetDocumentPropertyTagsByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        if (AccessLevelExtensions.IsHidden(moduleId, moduleAccessLevel) || !await _context.Modules.AnyAsync(m => m.Id == moduleId))
            return Result<List<string>, AppError>.Failure(ModuleNotFound(moduleId));
        // Collects the tags of metas whose workproduct belongs to the module through RootId.
        // Distinct runs in the database, and the sort runs in memory after it.
        var tags = await _context.WorkproductMetas.AsNoTracking()
            .Where(m => _context.Workproducts.Any(w => w.Id == m.WorkproductId && w.RootId == moduleId))
            .Select(m => m.Tag)
            .Distinct()
            .ToListAsync();
        return Result<List<string>, AppError>.Success(tags.OrderBy(t => t).ToList());
    }

    public async Task<Result<List<DataElementDto>, AppError>> GetAllPropertyDefinitionsByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        if (AccessLevelExtensions.IsHidden(moduleId, moduleAccessLevel) || !await _context.Modules.AnyAsync(m => m.Id == moduleId))
            return Result<List<DataElementDto>, AppError>.Failure(ModuleNotFound(moduleId));
        // Ordered by Id and projected inside the query, so only the listed columns are read.
        var elements = await _context.DataElements.AsNoTracking()
            .Where(d => d.ModuleId == moduleId)
            .OrderBy(d => d.Id)
            .Select(d => new DataElementDto
            {
                Id = d.Id,
                Name = d.Name,
                TypeOfDataElement = d.ElementType,
                DefaultColumnName = d.DefaultColumnName,
                AttributePropertyTypeAsString = d.AttributePropertyType,
                EnumTypeDefinitionName = d.EnumTypeDefinitionName,
                EnumValues = d.EnumValues,
                SimpleWorkflowAsString = d.SimpleWorkflow
            })
            .ToListAsync();
        return Result<List<DataElementDto>, AppError>.Success(elements);
    }

    public async Task<Result<byte[], AppError>> GetImageValueByMetaTagAndWpId(int workproductId, string tag, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        // Metas are included so the tag lookup below runs in memory. Visibility is judged by the
        // workproduct's RootId module.
        var workproduct = await _context.Workproducts.AsNoTracking().Include(w => w.Metas).FirstOrDefaultAsync(w => w.Id == workproductId);
        if (workproduct == null || AccessLevelExtensions.IsHidden(workproduct.RootId, moduleAccessLevel))
            return Result<byte[], AppError>.Failure(new AppError("NotFound", $"Workproduct {workproductId} not found."));
        // The tag is matched case-insensitively, and the first matching meta wins.
        var meta = workproduct.Metas.FirstOrDefault(m => string.Equals(m.Tag, tag, StringComparison.OrdinalIgnoreCase));
        if (meta == null)
            return Result<byte[], AppError>.Failure(new AppError("NotFound", $"Workproduct {workproductId} has no property '{tag}'."));
        // A blank value is treated as an empty image and returned as a success with no bytes.
        if (string.IsNullOrWhiteSpace(meta.Value))
            return Result<byte[], AppError>.Success(Array.Empty<byte>());
        try
        {
            // The value is decoded as base64. Anything that is not valid base64 is reported as
            // BadFormat instead of throwing.
            return Result<byte[], AppError>.Success(Convert.FromBase64String(meta.Value));
        }
        catch (FormatException)
        {
            return Result<byte[], AppError>.Failure(new AppError("BadFormat", $"Property '{tag}' holds no image."));
        }
    }

    private static AppError ModuleNotFound(int moduleId) => new("NotFound", $"Module {moduleId} not found or access denied.");
}
