/*
 * Adapts a technical-management repository to the application's own workproduct contract. Each
 * public method calls the repository, passes a failed Result through unchanged, and on success
 * maps the repository's DTOs into this namespace's DTOs. Five type-name settings are read once
 * from the "TechnicalManagement" configuration section and forwarded to the type and
 * attribute-definition queries. The *InModule methods first load the module's workproducts to
 * confirm the id belongs there, and only then read, update or delete it. Decimal, string-list and
 * decimal-list attributes are sent as prefixed strings and unpacked on the way back, and
 * date-shaped strings are promoted to dates when read.
 */
using Domain.Services.TechnicalManagement;
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Domain.Dtos.TechnicalManagement;
using Quasator.Next.Domain.Services.TechnicalManagement;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Cake.Next.Domain.Core;
using Cake.Enums;

namespace Quasator.Next.Infrastructure.Services.TechnicalManagement;

/// <summary>
/// Apart from the three fields set in the constructor, the class holds no state. All mapping
/// helpers are static, so MapFromCake, MapToCake and MapCreateToCake can be called internally
/// without an instance.
/// </summary>
public class TechnicalManagementService : ITechnicalManagementService
{
    private readonly ITechnicalManagementRepository _repository;
    /// <summary>
    /// Set once in the constructor and never reassigned afterwards. It holds the five type names
    /// that GetAvailableTypesAsync and GetAttributeDefinitionsAsync forward in a fixed order.
    /// </summary>
    private readonly TechnicalManagementSettings _settings;
    private readonly ILogger<TechnicalManagementService> _logger;

    // ------------------------------------------------------------------
    // Decimal / list wire encoding
    //
    // Decimal and list attributes are packed into the existing string value
    // with a prefix before they cross the wire, and decoded on the way back out.
    // ------------------------------------------------------------------
    private const string ExtendedDecimalPrefix = "SESNEXT_TM_V1:DECIMAL:";
    /// <summary>
    /// The decimal prefix ends in a colon where the decimal-list prefix continues with an
    /// underscore, so neither is a leading part of the other. The order of the StartsWith checks
    /// therefore cannot put a value in the wrong kind.
    /// </summary>
    private const string ExtendedStringListPrefix = "SESNEXT_TM_V1:STRING_LIST:";
    private const string ExtendedDecimalListPrefix = "SESNEXT_TM_V1:DECIMAL_LIST:";

    public TechnicalManagementService(
        ITechnicalManagementRepository repository,
        IConfiguration configuration,
        ILogger<TechnicalManagementService> logger)
    {
        // A null repository or logger fails construction immediately instead of failing at the
        // first call.
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        // Configuration is allowed to be null; in that case the settings object keeps whatever
        // defaults its own initializers give it.
        _settings = ReadSettingsFromConfiguration(configuration);
    }

    private static TechnicalManagementSettings ReadSettingsFromConfiguration(IConfiguration? configuration)
    {
        var settings = new TechnicalManagementSettings();
        // A null configuration returns the settings unchanged instead of throwing.
        if (configuration == null)
        {
            return settings;
        }

        var section = configuration.GetSection("TechnicalManagement");
        // Each key equals the property name. A key that is missing, empty or whitespace leaves
        // that property at its default, so a partial section overrides only the keys it contains.
        ReadString(section, nameof(TechnicalManagementSettings.ProblemReportTypeInSource), v => settings.ProblemReportTypeInSource = v);
        ReadString(section, nameof(TechnicalManagementSettings.PeerReviewTypeInSource), v => settings.PeerReviewTypeInSource = v);
        ReadString(section, nameof(TechnicalManagementSettings.LessonLearnedTypeInSource), v => settings.LessonLearnedTypeInSource = v);
        ReadString(section, nameof(TechnicalManagementSettings.DecisionTypeInSource), v => settings.DecisionTypeInSource = v);
        ReadString(section, nameof(TechnicalManagementSettings.RiskTypeInSource), v => settings.RiskTypeInSource = v);
        return settings;
    }

    private static void ReadString(IConfigurationSection section, string key, Action<string> assign)
    {
        // The section indexer yields null for an absent key, and the whitespace check below
        // filters that out.
        var value = section[key];
        if (!string.IsNullOrWhiteSpace(value))
        {
            assign(value);
        }
    }

    public async Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> GetByModuleIdAsync(int moduleId, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // The access-level map is passed to the repository as given, and the repository's
        // workproducts are mapped one by one through MapFromCake.
        return MapListResult(await _repository.GetByModuleId(moduleId, moduleAccessLevel));
    }

    public async Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> GetByModuleIdsAsync(IReadOnlyList<int> moduleIds, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // The read-only list is copied into a List because the repository method takes one.
        return MapListResult(await _repository.GetByModuleIds(moduleIds.ToList(), moduleAccessLevel));
    }

    public async Task<Result<List<ModuleTechnicalManagementWorkproductsDto>, AppError>> GetGroupedByModuleAsync(
        int perimeterId,
        IReadOnlyList<int> moduleIds,
        Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // The repository does the grouping; MapGroupedResult only converts each group's
        // workproducts.
        return MapGroupedResult(await _repository.GetGroupedByModule(perimeterId, moduleIds.ToList(), moduleAccessLevel));
    }

    public async Task<Result<TechnicalManagementWorkproductDto, AppError>> GetByIdAsync(int id)
    {
        // Unlike GetByIdInModuleAsync, this performs no module membership check.
        return MapSingleResult(await _repository.GetById(id));
    }

    public async Task<Result<TechnicalManagementWorkproductDto, AppError>> GetByIdInModuleAsync(int moduleId, int id, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // Returns the same workproduct the scope check found, so no second repository call is
        // made.
        return MapSingleResult(await GetScopedWorkproductAsync(moduleId, id, moduleAccessLevel));
    }

    public async Task<Result<TechnicalManagementAvailableTypesResponseDto, AppError>> GetAvailableTypesAsync(int moduleId)
    {
        // The five type names are positional strings of the same type, so swapping two of them
        // would still compile. Their order has to match the repository's parameter order.
        var result = await _repository.GetAvailableTypes(
            moduleId,
            _settings.ProblemReportTypeInSource,
            _settings.PeerReviewTypeInSource,
            _settings.LessonLearnedTypeInSource,
            _settings.DecisionTypeInSource,
            _settings.RiskTypeInSource);

        return MapTypesResponseResult(result);
    }

    public Task<Result<TechnicalManagementAvailableTypesResponseDto, AppError>> GetAttributeDefinitionsAsync()
    {
        // The repository call is synchronous, so the result is wrapped with Task.FromResult. Any
        // exception becomes a DatabaseError failure and is never rethrown.
        try
        {
            var result = _repository.GetAttributeDefinitions(
                _settings.ProblemReportTypeInSource,
                _settings.PeerReviewTypeInSource,
                _settings.LessonLearnedTypeInSource,
                _settings.DecisionTypeInSource,
                _settings.RiskTypeInSource);

            // MapTypesResponse tolerates a null schema version or a null type list.
            return Task.FromResult(Result<TechnicalManagementAvailableTypesResponseDto, AppError>.Success(MapTypesResponse(result.SchemaVersion, result.Types)));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error fetching Technical Management attribute definitions");
            return Task.FromResult(Result<TechnicalManagementAvailableTypesResponseDto, AppError>.Failure(
                new AppError("DatabaseError", "Internal error fetching attribute definitions.")));
        }
    }

    public async Task<Result<TechnicalManagementWorkproductDto, AppError>> CreateAsync(int moduleId, CreateTechnicalManagementWorkproductDto input, string user)
    {
        // Decimal and list attributes are encoded into prefixed strings by MapCreateToCake before
        // the create call.
        return MapSingleResult(await _repository.Create(MapCreateToCake(input), moduleId, user));
    }

    public async Task<Result<TechnicalManagementWorkproductDto, AppError>> UpdateAsync(int id, TechnicalManagementWorkproductDto input, string user)
    {
        return MapSingleResult(await _repository.Update(id, MapToCake(input), user));
    }

    public async Task<Result<TechnicalManagementWorkproductDto, AppError>> UpdateInModuleAsync(int moduleId, int id, TechnicalManagementWorkproductDto input, string user, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // The scoped workproduct is used only as a gate. The update below still addresses the
        // record by id alone, and fails with TM_NOT_FOUND_IN_MODULE before any write is made.
        var scopeCheck = await GetScopedWorkproductAsync(moduleId, id, moduleAccessLevel);
        if (scopeCheck.IsFailure)
        {
            return Result<TechnicalManagementWorkproductDto, AppError>.Failure(scopeCheck.Error);
        }

        return MapSingleResult(await _repository.Update(id, MapToCake(input), user));
    }

    public async Task<Result<TechnicalManagementWorkproductDto, AppError>> DeleteAsync(int id, string user)
    {
        // No module check here; DeleteInModuleAsync is the guarded variant.
        return MapSingleResult(await _repository.Delete(id, user));
    }

    public async Task<Result<TechnicalManagementWorkproductDto, AppError>> DeleteInModuleAsync(int moduleId, int id, string user, Dictionary<int, AccessLevelType>? moduleAccessLevel = null)
    {
        // Same guard as UpdateInModuleAsync: a failed lookup or an id outside the module stops the
        // call before anything is deleted.
        var scopeCheck = await GetScopedWorkproductAsync(moduleId, id, moduleAccessLevel);
        if (scopeCheck.IsFailure)
        {
            return Result<TechnicalManagementWorkproductDto, AppError>.Failure(scopeCheck.Error);
        }

        return MapSingleResult(await _repository.Delete(id, user));
    }

    public async Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> CreateBatchAsync(int moduleId, IReadOnlyList<CreateTechnicalManagementWorkproductDto> inputs, string user)
    {
        // Each input is mapped on its own; an empty input list produces an empty batch for the
        // repository.
        var cakeInputs = inputs.Select(MapCreateToCake).ToList();
        return MapListResult(await _repository.CreateBatch(moduleId, cakeInputs, user));
    }

    public async Task<Result<List<TechnicalManagementWorkproductDto>, AppError>> UpdateBatchAsync(IReadOnlyList<TechnicalManagementWorkproductDto> inputs, string user)
    {
        var cakeInputs = inputs.Select(MapToCake).ToList();
        return MapListResult(await _repository.UpdateBatch(cakeInputs, user));
    }

    public async Task<Result<List<int>, AppError>> DeleteBatchAsync(IReadOnlyList<int> ids, string user)
    {
        // The repository's list of ids is returned as is, with no mapping step.
        return await _repository.DeleteBatch(ids.ToList(), user);
    }

    /// <summary>
    /// Module-scope guard helper.  Loads all TMs visible to the module, checks the requested
    /// id is in the set; returns Failure with code TM_NOT_FOUND_IN_MODULE when the
    /// id isn't there. Used by the *InModuleAsync wrappers.
    /// </summary>
    private async Task<Result<global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductDto, AppError>> GetScopedWorkproductAsync(
        int moduleId,
        int id,
        Dictionary<int, AccessLevelType>? moduleAccessLevel)
    {
        // Loads every workproduct visible to the module, so each guarded call costs a full module
        // listing.
        var listResult = await _repository.GetByModuleId(moduleId, moduleAccessLevel);
        if (listResult.IsFailure)
        {
            return Result<global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductDto, AppError>.Failure(listResult.Error);
        }

        // A linear search by Id; if the list held duplicate ids, the first one would win.
        var match = listResult.Value.FirstOrDefault(item => item.Id == id);
        if (match == null)
        {
            return Result<global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductDto, AppError>.Failure(
                new AppError(
                    "TM_NOT_FOUND_IN_MODULE",
                    $"Technical Management workproduct {id} was not found in module {moduleId}."));
        }

        return Result<global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductDto, AppError>.Success(match);
    }

    // ------------------------------------------------------------------
    // Mappers — cake_mgt DTO ↔ QUASATOR.Next contract DTO.
    // ------------------------------------------------------------------

    private static Result<TechnicalManagementWorkproductDto, AppError> MapSingleResult(Result<global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductDto, AppError> source)
    {
        // Failures keep their original AppError code and message.
        if (source.IsFailure)
        {
            return Result<TechnicalManagementWorkproductDto, AppError>.Failure(source.Error);
        }

        return Result<TechnicalManagementWorkproductDto, AppError>.Success(MapFromCake(source.Value));
    }

    private static Result<List<TechnicalManagementWorkproductDto>, AppError> MapListResult(Result<List<global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductDto>, AppError> source)
    {
        if (source.IsFailure)
        {
            return Result<List<TechnicalManagementWorkproductDto>, AppError>.Failure(source.Error);
        }

        // Each item passes through MapFromCake, which decodes prefixed attribute strings.
        return Result<List<TechnicalManagementWorkproductDto>, AppError>.Success(source.Value.Select(MapFromCake).ToList());
    }

    private static Result<List<ModuleTechnicalManagementWorkproductsDto>, AppError> MapGroupedResult(Result<List<global::Domain.Dto.TechnicalManagement.ModuleTechnicalManagementWorkproductsDto>, AppError> source)
    {
        if (source.IsFailure)
        {
            return Result<List<ModuleTechnicalManagementWorkproductsDto>, AppError>.Failure(source.Error);
        }

        // Only ModuleName and the mapped workproducts are carried into each group.
        var mapped = source.Value
            .Select(m => new ModuleTechnicalManagementWorkproductsDto
            {
                ModuleName = m.ModuleName,
                Workproducts = m.Workproducts.Select(MapFromCake).ToList()
            })
            .ToList();
        return Result<List<ModuleTechnicalManagementWorkproductsDto>, AppError>.Success(mapped);
    }

    private static Result<TechnicalManagementAvailableTypesResponseDto, AppError> MapTypesResponseResult(Result<global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductTypesResponseDto, AppError> source)
    {
        if (source.IsFailure)
        {
            return Result<TechnicalManagementAvailableTypesResponseDto, AppError>.Failure(source.Error);
        }

        return Result<TechnicalManagementAvailableTypesResponseDto, AppError>.Success(
            MapTypesResponse(source.Value.SchemaVersion, source.Value.Types));
    }

    private static TechnicalManagementAvailableTypesResponseDto MapTypesResponse(
        string? schemaVersion,
        IEnumerable<global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductTypeDto> types)
    {
        // A null schema version becomes an empty string and a null type list becomes an empty
        // list, so consumers never see nulls here.
        return new TechnicalManagementAvailableTypesResponseDto
        {
            SchemaVersion = schemaVersion ?? string.Empty,
            Types = (types ?? Enumerable.Empty<global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductTypeDto>())
                .Select(MapTypeFromCake)
                .ToList(),
        };
    }

    private static TechnicalManagementWorkproductTypeDto MapTypeFromCake(global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductTypeDto t)
    {
        var isPredefined = t.IsPredefined;
        // The type name is normalised before DisplayName is back-filled, so the back-filled name
        // is the title-cased form.
        var normalisedTypeInSource = NormaliseTypeInSource(t.TYPE_InSource, isPredefined);

        // Predefined rows may carry no DisplayName. Back-fill from the normalised
        // TYPE_InSource so consumers that key off DisplayName work uniformly.
        var displayName = t.DisplayName;
        // User-defined types keep an empty DisplayName as is.
        if (isPredefined && string.IsNullOrEmpty(displayName))
        {
            displayName = normalisedTypeInSource;
        }

        // A null attribute list maps to an empty list. Each definition copies only its name, type
        // and required flag.
        return new TechnicalManagementWorkproductTypeDto
        {
            TypeInSource = normalisedTypeInSource,
            DisplayName = displayName,
            IsPredefined = isPredefined,
            Source = MapSource(t.Source),
            Attributes = t.Attributes?
                .Select(a => new TechnicalManagementAttributeDefinitionDto
                {
                    Name = a.Name,
                    Type = a.Type,
                    IsRequired = a.IsRequired,
                })
                .ToList() ?? new List<TechnicalManagementAttributeDefinitionDto>(),
        };
    }

    private static TechnicalManagementAttributeSource MapSource(global::Domain.Dto.TechnicalManagement.TechnicalManagementAttributeSource source)
    {
        // The source is mapped by numeric value. A value the application enum does not define
        // becomes Unknown instead of an undefined enum value.
        var raw = (int)source;
        return Enum.IsDefined(typeof(TechnicalManagementAttributeSource), raw)
            ? (TechnicalManagementAttributeSource)raw
            : TechnicalManagementAttributeSource.Unknown;
    }

    /// <summary>
    /// Predefined types have their snake_case TYPE_InSource turned into Title Case.
    /// User-defined types pass through their stored TYPE_InSource unchanged.
    /// </summary>
    private static string NormaliseTypeInSource(string? typeInSource, bool isPredefined)
    {
        // Null, empty or whitespace-only names normalise to an empty string for both predefined
        // and user-defined types.
        if (string.IsNullOrWhiteSpace(typeInSource))
        {
            return string.Empty;
        }

        if (!isPredefined)
        {
            // User-defined types may legitimately use snake_case as their canonical identifier.
            return typeInSource;
        }

        // Underscores become spaces before title-casing, so "peer_REVIEW" becomes "peer REVIEW"
        // and then "Peer Review".
        return ToTitleCase(typeInSource.Replace('_', ' '));
    }

    /// <summary>
    /// Title-cases a string: each space-separated token gets its first letter upper-cased
    /// and the rest lower-cased.
    /// </summary>
    private static string ToTitleCase(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }

        // RemoveEmptyEntries drops empty tokens. A double underscore such as "a__b" therefore
        // yields "A B" with one space, and leading or trailing underscores disappear.
        var parts = value.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (var i = 0; i < parts.Length; i++)
        {
            var word = parts[i];
            if (word.Length == 0)
            {
                continue;
            }

            // Invariant casing keeps the result the same whatever the server culture. A one-letter
            // word is only upper-cased.
            parts[i] = char.ToUpperInvariant(word[0]) +
                       (word.Length > 1 ? word[1..].ToLowerInvariant() : string.Empty);
        }

        // Tokens are rejoined with single spaces.
        return string.Join(' ', parts);
    }

    internal static TechnicalManagementWorkproductDto? MapFromCake(global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductDto? cake)
    {
        // A null source maps to null.
        if (cake == null)
        {
            return null;
        }

        // Only Id, Name, Description, TypeInSource and the attributes are carried across.
        return new TechnicalManagementWorkproductDto
        {
            Id = cake.Id,
            Name = cake.Name,
            Description = cake.Description,
            TypeInSource = cake.TYPE_InSource,
            Attributes = cake.Attributes?.Select(a =>
            {
                // Decode the wire-form marker first.  If the stored value carries
                // an extended prefix (DECIMAL or one of the list prefixes) decode
                // directly into the richer App-facing shape.
                if (TryDecodeExtendedAttribute(a.Name, a.StringValue, out var decoded))
                {
                    // A prefixed value is returned straight away and skips the kind and date
                    // inference below.
                    return decoded;
                }

                // A null wire type falls back to the wire enum's zero value and then goes through
                // the same numeric mapping.
                var kind = MapFromWireKind(a.AttributeType.GetValueOrDefault());
                var raw = a.StringValue;

                // A String row with no DateTimeValue whose StringValue has the
                // "YYYY-MM-DD" shape is treated as a Date.
                var kindMismatch = kind == TechnicalManagementAttributeType.String && a.DateTimeValue == null;
                // Only String rows without a DateTimeValue are probed, so a real Date or Integer
                // row is never reinterpreted.
                if (kindMismatch && TryParseDate(raw, out _))
                {
                    kind = TechnicalManagementAttributeType.Date;
                }

                // A Date row that arrives with no DateTimeValue gets one parsed from its string
                // text. If parsing fails, it stays null.
                var dtVal = a.DateTimeValue;
                if (kind == TechnicalManagementAttributeType.Date && dtVal == null)
                {
                    dtVal = TryParseDate(raw, out var d) ? d : null;
                }

                // Scalar and list fields other than those of the chosen kind are copied as they
                // arrive. StringValue is cleared only when a Date has a DateTimeValue.
                return new TechnicalManagementAttributeValueDto
                {
                    Name = a.Name,
                    AttributeType = kind,
                    // For Date, the App reads DateTimeValue; do not carry the YYYY-MM-DD text on StringValue.
                    StringValue = kind == TechnicalManagementAttributeType.Date && dtVal != null ? null : a.StringValue,
                    IntegerValue = a.IntegerValue,
                    DateTimeValue = kind == TechnicalManagementAttributeType.Date ? dtVal : a.DateTimeValue,
                    BooleanValue = a.BooleanValue,
                    StringListValue = a.StringListValue,
                    IntegerListValue = a.IntegerListValue,
                };
            }).ToList() ?? new List<TechnicalManagementAttributeValueDto>()
        };
    }

    /// <summary>
    /// Maps cake_mgt's wire-level enum to the QUASATOR.Next-native one by numeric value.
    /// Values the native enum doesn't define fall back to String.
    /// </summary>
    private static TechnicalManagementAttributeType MapFromWireKind(global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductAttributeType wireKind)
    {
        // For example, a wire value that the native enum also defines keeps its number, while any
        // other number becomes String.
        var raw = (int)wireKind;
        return Enum.IsDefined(typeof(TechnicalManagementAttributeType), raw)
            ? (TechnicalManagementAttributeType)raw
            : TechnicalManagementAttributeType.String;
    }

    /// <summary>
    /// Date-shape predicate: matches YYYY-MM-DD prefixed scalars.  Conservative on shape
    /// (length + dash positions) before an invariant-culture parse.
    /// </summary>
    private static bool TryParseDate(string? s, out DateTime value)
    {
        // The out value is default whenever false is returned.
        value = default;
        // Null or blank strings are not dates.
        if (string.IsNullOrWhiteSpace(s))
        {
            return false;
        }
        // Shape probe first to avoid DateTime.TryParse('garbage', InvariantCulture)
        // accidentally returning true in edge cases. Handles both date-only and
        // date+time values.
        if (s.Length < 10 || s[4] != '-' || s[7] != '-')
        {
            // The length check comes first, so reading positions 4 and 7 cannot run past the end
            // of a short string.
            return false;
        }
        // RoundtripKind keeps a trailing Z or offset meaningful, so a date+time value keeps its
        // kind instead of being converted to local time.
        return DateTime.TryParse(s, System.Globalization.CultureInfo.InvariantCulture,
            System.Globalization.DateTimeStyles.RoundtripKind, out value);
    }

    /// <summary>
    /// Detects the extended wire encoding on a string value coming back
    /// from cake_mgt.  If matched, fills <paramref name="attribute"/> with
    /// the decoded App-facing shape (Decimal / StringList / DecimalList)
    /// and returns true.  Otherwise returns false and the caller falls
    /// through to the standard kind/inference path.
    /// </summary>
    private static bool TryDecodeExtendedAttribute(
        string? name,
        string? storedValue,
        out TechnicalManagementAttributeValueDto attribute)
    {
        // The out parameter has to be assigned on every path. Callers read it only when the method
        // returns true.
        attribute = null!;
        if (storedValue == null)
        {
            return false;
        }

        // An ordinal comparison makes the prefix match exact and independent of culture.
        if (storedValue.StartsWith(ExtendedDecimalPrefix, StringComparison.Ordinal))
        {
            var payload = storedValue.Substring(ExtendedDecimalPrefix.Length);
            // A payload that does not parse still returns true as a Decimal with a null
            // DecimalValue. For example, a null DecimalValue is encoded as the bare prefix, and
            // its empty payload decodes back to null.
            decimal? parsed = decimal.TryParse(payload,
                System.Globalization.NumberStyles.Number,
                System.Globalization.CultureInfo.InvariantCulture,
                out var d)
                ? (decimal?)d
                : null;
            attribute = new TechnicalManagementAttributeValueDto
            {
                Name = name,
                AttributeType = TechnicalManagementAttributeType.Decimal,
                DecimalValue = parsed,
            };
            return true;
        }

        if (storedValue.StartsWith(ExtendedStringListPrefix, StringComparison.Ordinal))
        {
            var payload = storedValue.Substring(ExtendedStringListPrefix.Length);
            try
            {
                // A JSON payload of null deserialises to null, which becomes an empty list.
                var parsed = System.Text.Json.JsonSerializer.Deserialize<List<string>>(payload) ?? new List<string>();
                attribute = new TechnicalManagementAttributeValueDto
                {
                    Name = name,
                    AttributeType = TechnicalManagementAttributeType.StringList,
                    StringListValue = parsed,
                };
                return true;
            }
            catch (System.Text.Json.JsonException)
            {
                // Treat malformed payload as a plain wire string rather than
                // throwing on what could be hand-edited DB data.
                return false;
            }
        }

        // Reached only when neither of the two earlier prefixes matched.
        if (storedValue.StartsWith(ExtendedDecimalListPrefix, StringComparison.Ordinal))
        {
            var payload = storedValue.Substring(ExtendedDecimalListPrefix.Length);
            try
            {
                // Decimals are read from JSON numbers, for example [1.5,2] gives 1.5 and 2.
                var parsed = System.Text.Json.JsonSerializer.Deserialize<List<decimal>>(payload) ?? new List<decimal>();
                attribute = new TechnicalManagementAttributeValueDto
                {
                    Name = name,
                    AttributeType = TechnicalManagementAttributeType.DecimalList,
                    DecimalListValue = parsed,
                };
                return true;
            }
            catch (System.Text.Json.JsonException)
            {
                // A malformed payload returns false, so the caller handles the full prefixed text
                // as an ordinary String value.
                return false;
            }
        }

        // Unprefixed strings fall through to kind mapping and date inference.
        return false;
    }

    /// <summary>
    /// Used for creates, so no Id is carried. Attributes go through MapAttributeValueToCake and a
    /// null list becomes an empty one.
    /// </summary>
    internal static global::Domain.Dto.TechnicalManagement.CreateTechnicalManagementWorkproductDto MapCreateToCake(CreateTechnicalManagementWorkproductDto input)
    {
        return new global::Domain.Dto.TechnicalManagement.CreateTechnicalManagementWorkproductDto
        {
            Name = input.Name,
            Description = input.Description,

            TYPE_InSource = input.TypeInSource,
            Attributes = input.Attributes
                ?.Select(MapAttributeValueToCake)
                .ToList()
                ?? new List<global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductAttributeValueDto>()
        };
    }

    /// <summary>
    /// Same as MapCreateToCake but also copies Id, which Update and UpdateBatch send to the
    /// repository.
    /// </summary>
    internal static global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductDto MapToCake(TechnicalManagementWorkproductDto input)
    {
        return new global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductDto
        {
            Id = input.Id,
            Name = input.Name,
            Description = input.Description,

            TYPE_InSource = input.TypeInSource,
            Attributes = input.Attributes
                ?.Select(MapAttributeValueToCake)
                .ToList()
                ?? new List<global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductAttributeValueDto>()
        };
    }

    /// <summary>
    /// Chooses the wire kind, encodes extended kinds into StringValue, then nulls the fields that
    /// do not belong to that kind.
    /// </summary>
    private static global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductAttributeValueDto MapAttributeValueToCake(TechnicalManagementAttributeValueDto a)
    {
        // Decimal and DecimalList already map to String here. StringList keeps its kind until the
        // branch below rewrites it.
        var wireKind = MapToWireKind(a.AttributeType);
        var stringVal = a.StringValue;
        var strListVal = a.StringListValue;
        var intVal = a.IntegerValue;
        var intListVal = a.IntegerListValue;

        // A String-kind value that carries a timestamp is sent as a Date.
        if (wireKind == TechnicalManagementAttributeType.String)
        {
            // A String value that carries a timestamp is promoted, which then clears its string
            // and integer fields in the Date branch.
            if (a.DateTimeValue != null)
            {
                wireKind = TechnicalManagementAttributeType.Date;
            }
        }

        // Decimal / list attributes are wire-encoded into the string value using a
        // prefix and sent with the String wire kind.
        if (a.AttributeType == TechnicalManagementAttributeType.Decimal)
        {
            // For example, a DecimalValue of 12.5 is sent as the decimal prefix followed by
            // "12.5"; invariant culture guarantees the dot separator.
            wireKind = TechnicalManagementAttributeType.String;
            stringVal = ExtendedDecimalPrefix + (a.DecimalValue?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty);
        }
        else if (a.AttributeType == TechnicalManagementAttributeType.StringList)
        {
            wireKind = TechnicalManagementAttributeType.String;
            // A null list is serialised as "[]", so the decoder returns an empty list rather than
            // null.
            stringVal = ExtendedStringListPrefix + System.Text.Json.JsonSerializer.Serialize(a.StringListValue ?? new List<string>());
        }
        else if (a.AttributeType == TechnicalManagementAttributeType.DecimalList)
        {
            wireKind = TechnicalManagementAttributeType.String;
            // Encoded the same way as string lists; TryDecodeExtendedAttribute reads it back as a
            // List of decimal.
            stringVal = ExtendedDecimalListPrefix + System.Text.Json.JsonSerializer.Serialize(a.DecimalListValue ?? new List<decimal>());
        }

        if (wireKind == TechnicalManagementAttributeType.String)
        {
            // Mirror the nulls from the discriminated DTO so we don't accidentally
            // persist both string and integer for a String attribute.
            strListVal = null;
            intListVal = null;
            intVal = null;
        }
        else if (wireKind == TechnicalManagementAttributeType.Integer)
        {
            strListVal = null;
            intListVal = null;
            stringVal = null;
        }
        else if (wireKind == TechnicalManagementAttributeType.Date)
        {
            // Only these locals are cleared. DateTimeValue and BooleanValue are copied from the
            // input for every kind.
            strListVal = null;
            intListVal = null;
            stringVal = null;
            intVal = null;
        }
        else if (wireKind == TechnicalManagementAttributeType.Boolean)
        {
            strListVal = null;
            intListVal = null;
            stringVal = null;
            intVal = null;
        }
        else if (wireKind == TechnicalManagementAttributeType.StringList)
        {
            intListVal = null;
            intVal = null;
            stringVal = null;
        }
        else if (wireKind == TechnicalManagementAttributeType.IntegerList)
        {
            strListVal = null;
            intVal = null;
            stringVal = null;
        }

        // The wire kind is cast by numeric value, so both enums have to keep matching numbers for
        // these kinds.
        return new global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductAttributeValueDto
        {
            Name = a.Name,
            AttributeType = (global::Domain.Dto.TechnicalManagement.TechnicalManagementWorkproductAttributeType)wireKind,
            StringValue = stringVal,
            IntegerValue = intVal,
            DateTimeValue = a.DateTimeValue,
            BooleanValue = a.BooleanValue,
            StringListValue = strListVal,
            IntegerListValue = intListVal,
        };
    }

    /// <summary>
    /// Only this mapping changes the kind; all other kinds pass through by value.
    /// </summary>
    private static TechnicalManagementAttributeType MapToWireKind(TechnicalManagementAttributeType kind)
    {
        switch (kind)
        {
            // Decimal kinds have no wire column of their own; they travel as
            // String and are encoded in MapAttributeValueToCake.
            case TechnicalManagementAttributeType.Decimal:
            case TechnicalManagementAttributeType.DecimalList:
                // StringList is not listed here because MapAttributeValueToCake rewrites it to
                // String itself.
                return TechnicalManagementAttributeType.String;
            default:
                return kind;
        }
    }
}
