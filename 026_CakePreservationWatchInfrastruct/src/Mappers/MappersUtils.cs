/*
 * Helpers for storing entity fields as tag/value Metadata rows on an Artifact and turning those
 * string values back into typed data. Reading uses ToMetaDictionary together with the Parse and
 * Deserialize helpers, and each of these returns a default instead of throwing on bad input.
 * Writing builds rows with CreateMeta, formats values with the invariant-culture string helpers,
 * and applies them with MergeMetadatas, which updates rows by tag or appends new ones.
 */
using Domain.Model.Cake;
using System.Globalization;
using System.Text.Json;

namespace Cake.PreservationWatch.Infrastructure.Mappers;

public static class MappersUtils
{
    public static Dictionary<string, string> ToMetaDictionary(
        this ICollection<Metadata> metadatas)
    {
        // Rows with a null tag are skipped and a null value reads as an empty string. ToDictionary
        // throws ArgumentException on a duplicate tag, so each tag must appear at most once per
        // artifact.
        return metadatas
            .Where(m => m.Tag is not null)
            .ToDictionary(
                m => m.Tag!,
                m => m.Value ?? string.Empty);
    }

    public static Metadata CreateMeta(
        Artifact artifact,
        string tag,
        string? value,
        MetaTagValueType valueType)
    {
        // ArtifactId is set only when the artifact already has a positive key. A new artifact with
        // key 0 gets null, so only the Artifact reference ties the row to it. TagType is String
        // whatever valueType is passed.
        return new Metadata
        {
            Artifact = artifact,
            ArtifactId = artifact.Cod_artifact > 0
                ? artifact.Cod_artifact
                : (int?)null,
            Tag = tag,
            Value = value,
            ValueType = valueType,
            TagType = MetaTagValueType.String
        };
    }

    public static void MergeMetadatas(
        this Artifact artifact,
        IEnumerable<Metadata> newMetas)
    {
        // Existing rows are indexed by tag so that a matching incoming row updates the stored row
        // in place instead of adding a duplicate.
        var existing = artifact.Metadatas
            .Where(m => m.Tag is not null)
            .ToDictionary(m => m.Tag!);

        foreach (var newMeta in newMetas)
        {
            // Incoming rows must carry a non-null tag, because a null key makes TryGetValue throw.
            // Only Value and ValueType are copied, so the stored row keeps its identity and
            // TagType.
            if (existing.TryGetValue(newMeta.Tag!, out var existingMeta))
            {
                existingMeta.Value = newMeta.Value;
                existingMeta.ValueType = newMeta.ValueType;
            }
            else
            {
                artifact.Metadatas.Add(newMeta);
            }
        }
    }

    // ── Type conversion ───────────────────────────────────────────────────────

    public static TEnum ParseEnum<TEnum>(string value) where TEnum : struct, Enum
    {
        // Matching ignores case. Unknown text or null gives default(TEnum), and a numeric string
        // such as "3" parses even when no member has that value.
        return Enum.TryParse<TEnum>(value, ignoreCase: true, out var result)
            ? result
            : default;
    }

    public static double ParseDouble(string value)
    {
        // NumberStyles.Any with the invariant culture accepts group separators, so "1,234.5" gives
        // 1234.5. Unparseable text or null gives 0.
        return double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out var result)
            ? result
            : 0d;
    }

    public static int ParseInt(string value)
    {
        // Out-of-range, unparseable or null input gives 0 instead of throwing.
        return int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out var result)
            ? result
            : 0;
    }

    public static bool ParseBool(string value)
    {
        // Only "true" or "false" are accepted, ignoring case and surrounding whitespace. Anything
        // else, including null or "1", reads as false.
        return bool.TryParse(value, out var result) && result;
    }

    public static DateTimeOffset ParseDateTimeOffset(string value, DateTime? fallback)
    {
        // When parsing fails, the fallback DateTime is taken as offset zero; with no fallback the
        // current UTC time is used.
        return DateTimeOffset.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var result)
            ? result
            : fallback.HasValue ? new DateTimeOffset(fallback.Value, TimeSpan.Zero) : DateTimeOffset.UtcNow;
    }

    public static DateTimeOffset? ParseNullableDateTimeOffset(string? value)
    {
        // Blank or unparseable text gives null rather than a default time.
        if (string.IsNullOrWhiteSpace(value)) return null;
        return DateTimeOffset.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var result)
            ? result
            : null;
    }

    public static DateTime? ParseNullableDateTime(string? value)
    {
        // Under RoundtripKind the result's Kind follows the text: Utc for a trailing Z, Local when
        // an offset is given, and Unspecified otherwise.
        if (string.IsNullOrWhiteSpace(value)) return null;
        return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var result)
            ? result
            : null;
    }

    // ── JSON deserialization ──────────────────────────────────────────────────

    public static IEnumerable<string> DeserializeList(string? json)
    {
        if (string.IsNullOrWhiteSpace(json))
            return Array.Empty<string>();
        try
        {
            // Malformed JSON or a non-array value gives an empty sequence, and the JSON literal
            // null gives an empty list.
            return JsonSerializer.Deserialize<List<string>>(json) ?? new List<string>();
        }
        catch
        {
            return Array.Empty<string>();
        }
    }

    public static IReadOnlyDictionary<string, double> DeserializeDictionary(string? json)
    {
        if (string.IsNullOrWhiteSpace(json))
            return new Dictionary<string, double>();
        try
        {
            // Values must be JSON numbers. A quoted value such as "1.5" makes the whole parse
            // fail, and the result is an empty dictionary.
            return JsonSerializer.Deserialize<Dictionary<string, double>>(json)
                   ?? new Dictionary<string, double>();
        }
        catch
        {
            return new Dictionary<string, double>();
        }
    }

    // ── Type conversion: to string ────────────────────────────────────────────

    public static string ToRoundtripString(this DateTimeOffset value)
        => value.ToString("o", CultureInfo.InvariantCulture);

    public static string ToRoundtripString(this DateTime value)
        => value.ToString("o", CultureInfo.InvariantCulture);

    /// <summary>
    /// The invariant culture keeps "." as the decimal separator, so ParseDouble reads the text back
    /// the same way in any locale.
    /// </summary>
    public static string ToInvariantString(this double value)
        => value.ToString(CultureInfo.InvariantCulture);

    public static string ToInvariantString(this int value)
        => value.ToString(CultureInfo.InvariantCulture);
}
