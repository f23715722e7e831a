/*
 * Reads, creates, updates and deletes technical-management workproducts and lists the workproduct
 * types a caller may use. Reads by module go through LoadByModules, which applies the module
 * access filter; GetById and the write methods take no access map. Create and Update wrap
 * CreateBatch and UpdateBatch. Every write path passes each input through Apply, which checks the
 * type and attributes before copying them onto a row. A batch stops at its first failing input and
 * returns before SaveChangesAsync. Attribute list values are stored as JSON text and read back in
 * ToDto.
 */
using System.Text.Json;
using Cake.Enums;
using Cake.Next.Domain.Core;
using Domain.Dto.TechnicalManagement;
using Domain.Entity.Entities.TechnicalManagement;
using Domain.Services.TechnicalManagement;
using Infrastructure.Data;
using Infrastructure.QueryUtils;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.RepositoryImplementation.TechnicalManagement;

/// <summary>
/// Technical-management workproducts over AppDbContext (tm_workproducts, tm_attribute_values), checked
/// against their type's attribute definitions (tm_attribute_definitions) and the user-defined types (tm_types).
/// </summary>
public class TechnicalManagementRepository : ITechnicalManagementRepository
{
    /// <summary>
    /// Returned with every types response built by LoadTypes.
    /// </summary>
    private const string SchemaVersion = "1";
    private readonly AppDbContext _context;

    public TechnicalManagementRepository(AppDbContext context)
    {
        _context = context;
    }

    public Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> GetByModuleId(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
        => GetByModuleIds(new List<int> { moduleId }, moduleAccessLevel);

    public async Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> GetByModuleIds(List<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        var rows = await LoadByModules(moduleIds, moduleAccessLevel);
        // Always succeeds; ids whose modules are hidden or have no workproducts simply add
        // nothing.
        return Result<List<TechnicalManagementWorkproductDto>, AppError>.Success(rows.Select(ToDto).ToList());
    }

    public async Task<Result<List<ModuleTechnicalManagementWorkproductsDto>, AppError>> GetGroupedByModule(int perimeterId, List<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // Duplicates are removed first so each module gets one group.
        var ids = moduleIds.Distinct().ToList();
        // A perimeterId of zero or less skips the perimeter filter. Otherwise only ids in the
        // perimeter stay, in the caller's order. Example: ids [4, 4, 9] with perimeter modules [9,
        // 12] give [9].
        if (perimeterId > 0)
        {
            var inPerimeter = await _context.PerimeterModules.AsNoTracking().Where(p => p.PerimeterId == perimeterId).Select(p => p.ModuleId).ToListAsync();
            ids = ids.Where(inPerimeter.Contains).ToList();
        }
        var rows = await LoadByModules(ids, moduleAccessLevel);
        var names = await _context.Modules.AsNoTracking().Where(m => ids.Contains(m.Id)).ToDictionaryAsync(m => m.Id, m => m.Name);
        // One group per module that passes the access filter, even when it has no workproducts. A
        // module missing from Modules is named by its id as text.
        var groups = ids.FilterByModuleAccess(moduleAccessLevel, id => id)!
            .Select(id => new ModuleTechnicalManagementWorkproductsDto
            {
                ModuleName = names.TryGetValue(id, out var name) ? name : id.ToString(),
                Workproducts = rows.Where(r => r.ModuleId == id).Select(ToDto).ToList()
            })
            .ToList();
        return Result<List<ModuleTechnicalManagementWorkproductsDto>, AppError>.Success(groups);
    }

    public async Task<Result<TechnicalManagementWorkproductDto, AppError>> GetById(int id)
    {
        // No access check here: any existing id is returned.
        var row = await _context.TechnicalManagementWorkproducts.AsNoTracking().Include(w => w.Attributes).FirstOrDefaultAsync(w => w.Id == id);
        return row == null ? Failure<TechnicalManagementWorkproductDto>(NotFound(id)) : Result<TechnicalManagementWorkproductDto, AppError>.Success(ToDto(row));
    }

    public async Task<Result<TechnicalManagementWorkproductTypesResponseDto, AppError>> GetAvailableTypes(int moduleId, string problemReportType, string peerReviewType, string lessonLearnedType, string decisionType, string riskType)
    {
        var types = await LoadTypes(moduleId, new[] { problemReportType, peerReviewType, lessonLearnedType, decisionType, riskType });
        return Result<TechnicalManagementWorkproductTypesResponseDto, AppError>.Success(types);
    }

    /// <summary>
    /// Passes no module, so LoadTypes includes every user-defined type; the async load is waited on
    /// synchronously.
    /// </summary>
    public TechnicalManagementWorkproductTypesResponseDto GetAttributeDefinitions(string problemReportType, string peerReviewType, string lessonLearnedType, string decisionType, string riskType)
        => LoadTypes(null, new[] { problemReportType, peerReviewType, lessonLearnedType, decisionType, riskType }).GetAwaiter().GetResult();

    public async Task<Result<TechnicalManagementWorkproductDto, AppError>> Create(CreateTechnicalManagementWorkproductDto input, int moduleId, string user)
    {
        var created = await CreateBatch(moduleId, new List<CreateTechnicalManagementWorkproductDto> { input }, user);
        return created.IsSuccess ? Result<TechnicalManagementWorkproductDto, AppError>.Success(created.Value[0]) : Failure<TechnicalManagementWorkproductDto>(created.Error);
    }

    public async Task<Result<TechnicalManagementWorkproductDto, AppError>> Update(int id, TechnicalManagementWorkproductDto input, string user)
    {
        // The id argument replaces whatever id the body carried, on the caller's object as well.
        input.Id = id;
        var updated = await UpdateBatch(new List<TechnicalManagementWorkproductDto> { input }, user);
        return updated.IsSuccess ? Result<TechnicalManagementWorkproductDto, AppError>.Success(updated.Value[0]) : Failure<TechnicalManagementWorkproductDto>(updated.Error);
    }

    public async Task<Result<TechnicalManagementWorkproductDto, AppError>> Delete(int id, string user)
    {
        // Loaded with tracking so Remove applies. The DTO is built before removal so the result
        // holds the deleted values.
        var row = await _context.TechnicalManagementWorkproducts.Include(w => w.Attributes).FirstOrDefaultAsync(w => w.Id == id);
        if (row == null) return Failure<TechnicalManagementWorkproductDto>(NotFound(id));
        var deleted = ToDto(row);
        _context.TechnicalManagementWorkproducts.Remove(row);
        await _context.SaveChangesAsync();
        return Result<TechnicalManagementWorkproductDto, AppError>.Success(deleted);
    }

    public async Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> CreateBatch(int moduleId, List<CreateTechnicalManagementWorkproductDto> inputs, string user)
    {
        // The module must exist before any input is checked.
        if (!await _context.Modules.AnyAsync(m => m.Id == moduleId))
            return Failure<List<TechnicalManagementWorkproductDto>>(new AppError("NotFound", $"Module {moduleId} does not exist."));

        var rows = new List<TechnicalManagementWorkproductEntity>();
        foreach (var input in inputs)
        {
            var row = new TechnicalManagementWorkproductEntity { ModuleId = moduleId };
            // Passing true makes Apply enforce required attributes.
            var error = await Apply(row, input.Name, input.Description, input.TYPE_InSource, input.Attributes, user, true);
            // The first invalid input ends the batch before AddRange, so no row of it is saved.
            if (error != null) return Failure<List<TechnicalManagementWorkproductDto>>(error);
            rows.Add(row);
        }
        _context.TechnicalManagementWorkproducts.AddRange(rows);
        // ToDto runs after the save, so the returned DTOs carry the ids the database generated.
        await _context.SaveChangesAsync();
        return Result<List<TechnicalManagementWorkproductDto>, AppError>.Success(rows.Select(ToDto).ToList());
    }

    public async Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> UpdateBatch(List<TechnicalManagementWorkproductDto> inputs, string user)
    {
        var rows = new List<TechnicalManagementWorkproductEntity>();
        foreach (var input in inputs)
        {
            // Tracked query: Apply edits this entity, and the single save below writes every row
            // of the batch.
            var row = await _context.TechnicalManagementWorkproducts.Include(w => w.Attributes).FirstOrDefaultAsync(w => w.Id == input.Id);
            if (row == null) return Failure<List<TechnicalManagementWorkproductDto>>(NotFound(input.Id));
            var error = await Apply(row, input.Name, input.Description, input.TYPE_InSource, input.Attributes, user, false);
            // Returning here skips SaveChangesAsync, so earlier rows of the batch are not saved by
            // this call.
            if (error != null) return Failure<List<TechnicalManagementWorkproductDto>>(error);
            rows.Add(row);
        }
        await _context.SaveChangesAsync();
        return Result<List<TechnicalManagementWorkproductDto>, AppError>.Success(rows.Select(ToDto).ToList());
    }

    public async Task<Result<List<int>, AppError>> DeleteBatch(List<int> ids, string user)
    {
        var rows = await _context.TechnicalManagementWorkproducts.Include(w => w.Attributes).Where(w => ids.Contains(w.Id)).ToListAsync();
        // FirstOrDefault yields 0 when every id was found, so 0 means nothing is missing. Example:
        // ids [3, 8] with only 3 stored give 8 and a NotFound for it.
        var missing = ids.FirstOrDefault(id => rows.All(r => r.Id != id));
        if (missing != 0) return Failure<List<int>>(NotFound(missing));
        // An empty ids list deletes nothing and returns an empty success list.
        _context.TechnicalManagementWorkproducts.RemoveRange(rows);
        await _context.SaveChangesAsync();
        return Result<List<int>, AppError>.Success(rows.Select(r => r.Id).ToList());
    }

    /// <summary>
    /// Checks the values against the type's definitions (known type, known attributes, required ones present
    /// on creation) and, when they pass, writes them to the row, replacing the row's attributes.
    /// </summary>
    private async Task<AppError?> Apply(TechnicalManagementWorkproductEntity row, string name, string? description, string typeInSource,
        List<TechnicalManagementWorkproductAttributeValueDto>? attributes, string user, bool creating)
    {
        if (string.IsNullOrWhiteSpace(name))
            return new AppError("VALIDATION", "The workproduct name is required.");
        // A blank type keeps the row's current type, so an update can leave the type unchanged.
        var type = string.IsNullOrWhiteSpace(typeInSource) ? row.TypeInSource : typeInSource;
        var definitions = await _context.TechnicalManagementAttributeDefinitions.AsNoTracking().Where(d => d.TypeInSource == type).ToListAsync();
        // A type is known if it has attribute definitions or a row in the types table. A type with
        // no definitions accepts no attributes.
        if (definitions.Count == 0 && !await _context.TechnicalManagementTypes.AnyAsync(t => t.TypeInSource == type))
            return new AppError("UnknownType", $"The workproduct type '{type}' is not defined.");

        attributes ??= new List<TechnicalManagementWorkproductAttributeValueDto>();
        // Names are compared ignoring case; the first value with no matching definition rejects
        // the whole input.
        var unknown = attributes.FirstOrDefault(a => definitions.All(d => !string.Equals(d.Name, a.Name, StringComparison.OrdinalIgnoreCase)));
        if (unknown != null)
            return new AppError("UnknownAttribute", $"The attribute '{unknown.Name}' is not defined for the type '{type}'.");
        // Required attributes are checked only on creation.
        if (creating)
        {
            var missing = definitions.FirstOrDefault(d => d.IsRequired && attributes.All(a => !string.Equals(d.Name, a.Name, StringComparison.OrdinalIgnoreCase)));
            if (missing != null)
                return new AppError("VALIDATION", $"The attribute '{missing.Name}' is required for the type '{type}'.");
        }

        row.Name = name.Trim();
        row.Description = description;
        row.TypeInSource = type;
        row.LastModifiedBy = user;
        row.LastModificationDate = DateTime.UtcNow;
        // The new values replace the old list completely, so on update any attribute not sent is
        // removed.
        row.Attributes.Clear();
        // Each stored name takes the definition's spelling, so 'severity' sent for a definition
        // named 'Severity' is saved as 'Severity'. A missing AttributeType becomes the enum
        // default cast to int. When both lists are set, only the string list is kept as JSON.
        row.Attributes.AddRange(attributes.Select(a => new TechnicalManagementAttributeValueEntity
        {
            Name = definitions.First(d => string.Equals(d.Name, a.Name, StringComparison.OrdinalIgnoreCase)).Name,
            AttributeType = (int)a.AttributeType.GetValueOrDefault(),
            StringValue = a.StringValue,
            IntegerValue = a.IntegerValue,
            DateTimeValue = a.DateTimeValue,
            BooleanValue = a.BooleanValue,
            ListValue = a.StringListValue != null ? JsonSerializer.Serialize(a.StringListValue)
                : a.IntegerListValue != null ? JsonSerializer.Serialize(a.IntegerListValue) : null,
        }));
        return null;
    }

    private async Task<List<TechnicalManagementWorkproductEntity>> LoadByModules(List<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        var rows = await _context.TechnicalManagementWorkproducts.AsNoTracking().Include(w => w.Attributes)
            .Where(w => moduleIds.Contains(w.ModuleId)).OrderBy(w => w.Id).ToListAsync();
        // Access is filtered after the query, on each row's ModuleId; rows keep their Id order.
        return rows.FilterByModuleAccess(moduleAccessLevel, w => w.ModuleId)!.ToList();
    }

    /// <summary>
    /// The five predefined types first, then the user-defined ones (of the module and of all modules, or all
    /// of them when no module is given), each with its attribute definitions.
    /// </summary>
    private async Task<TechnicalManagementWorkproductTypesResponseDto> LoadTypes(int? moduleId, string[] predefined)
    {
        // All definitions are read once and matched to each type in memory by ToType.
        var definitions = await _context.TechnicalManagementAttributeDefinitions.AsNoTracking().OrderBy(d => d.Id).ToListAsync();
        // With a module, only types of that module or with ModuleId 0 are kept; with no module,
        // all types are kept.
        var userTypes = await _context.TechnicalManagementTypes.AsNoTracking()
            .Where(t => moduleId == null || t.ModuleId == 0 || t.ModuleId == moduleId).OrderBy(t => t.TypeInSource).ToListAsync();

        // Attributes come in definition Id order; a type with no definitions gets an empty list.
        TechnicalManagementWorkproductTypeDto ToType(string typeInSource, string? displayName, bool isPredefined) => new()
        {
            TYPE_InSource = typeInSource,
            DisplayName = displayName,
            IsPredefined = isPredefined,
            Source = isPredefined ? TechnicalManagementAttributeSource.Predefined : TechnicalManagementAttributeSource.UserDefined,
            Attributes = definitions.Where(d => d.TypeInSource == typeInSource)
                .Select(d => new TechnicalManagementWorkproductAttributeDefinitionDto { Name = d.Name, Type = d.AttributeType, IsRequired = d.IsRequired })
                .ToList(),
        };

        // Predefined types keep the order of the given names and have no display name.
        var types = predefined.Select(t => ToType(t, null, true)).ToList();
        // A user-defined type whose TypeInSource equals a predefined name is skipped, so no type
        // appears twice.
        types.AddRange(userTypes.Where(t => !predefined.Contains(t.TypeInSource)).Select(t => ToType(t.TypeInSource, t.DisplayName, false)));
        return new TechnicalManagementWorkproductTypesResponseDto { SchemaVersion = SchemaVersion, Types = types };
    }

    private static TechnicalManagementWorkproductDto ToDto(TechnicalManagementWorkproductEntity row) => new()
    {
        Id = row.Id,
        Name = row.Name,
        Description = row.Description,
        TYPE_InSource = row.TypeInSource,
        Attributes = row.Attributes.OrderBy(a => a.Id).Select(a =>
        {
            // The stored int is cast back to the enum, matching the cast in Apply.
            var kind = (TechnicalManagementWorkproductAttributeType)a.AttributeType;
            // A list is deserialized only when the kind is StringList or IntegerList and ListValue
            // is set; other kinds get null lists.
            return new TechnicalManagementWorkproductAttributeValueDto
            {
                Name = a.Name,
                AttributeType = kind,
                StringValue = a.StringValue,
                IntegerValue = a.IntegerValue,
                DateTimeValue = a.DateTimeValue,
                BooleanValue = a.BooleanValue,
                StringListValue = kind == TechnicalManagementWorkproductAttributeType.StringList && a.ListValue != null ? JsonSerializer.Deserialize<List<string>>(a.ListValue) : null,
                IntegerListValue = kind == TechnicalManagementWorkproductAttributeType.IntegerList && a.ListValue != null ? JsonSerializer.Deserialize<List<int>>(a.ListValue) : null,
            };
        }).ToList(),
    };

    private static AppError NotFound(int id) => new("NotFound", $"Technical Management workproduct {id} does not exist.");

    /// <summary>
    /// Shortens the generic failure calls used throughout the class.
    /// </summary>
    private static Result<T, AppError> Failure<T>(AppError error) => Result<T, AppError>.Failure(error);
}
