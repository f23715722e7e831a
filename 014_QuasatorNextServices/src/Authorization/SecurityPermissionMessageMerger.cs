using System.Text.RegularExpressions;
using Cake.Security.Properties;

namespace Quasator.Next.Services.Authorization;

/// <summary>
/// Parses refusal texts in English or Spanish and rebuilds one message from the localized format,
/// listing every operation, code and permission.
/// </summary>
public static class SecurityPermissionMessageMerger
{
    private sealed class SecurityPermissionError
    {
        public string? Operation { get; set; }

        public string? Permission { get; set; }

        public string? PermissionCode { get; set; }

        public string? User { get; set; }

        public string? Machine { get; set; }
    }

    /// <summary>
    /// Throws on blank text, or when no complete error block is found. Callers must not pass an
    /// empty string.
    /// </summary>
    public static string MergeCanExecuteFalseMessages(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            throw new ArgumentException("The text cannot be null or empty.", nameof(text));

        var errors = ParseErrors(text);

        if (errors.Count == 0)
            throw new FormatException("No security permission errors were found.");

        // User and machine are taken from the first error only. They are assumed to be the same
        // for every refusal in one request.
        var user = errors.First().User!;
        var machine = errors.First().Machine!;

        var operations = errors
            .Select(x => x.Operation)
            .Where(NotEmpty)
            .ToList();

        var permissionCodes = errors
            .Select(x => x.PermissionCode)
            .Where(NotEmpty)
            .ToList();

        var permissions = errors
            .Select(x => x.Permission)
            .Where(NotEmpty)
            .ToList();

        // The language is guessed from the format text itself, so the joining words match the
        // template's language.
        var isSpanish = IsSpanishResource(SecurityResource.CanExecuteFalse);

        var operationText = JoinForOperationPlaceholder(operations!, isSpanish);
        var codesText = JoinPlain(permissionCodes!, isSpanish);
        var permissionsText = JoinPlain(permissions!, isSpanish);

        // The format must have the placeholders {0}..{4} in the order user, machine, operations,
        // codes, permissions.
        return string.Format(
            SecurityResource.CanExecuteFalse,
            user,
            machine,
            operationText,
            codesText,
            permissionsText
        );
    }

    private static List<SecurityPermissionError> ParseErrors(string text)
    {
        var result = new List<SecurityPermissionError>();

        // Each field is matched on its own across the whole text, and the nth matches are paired
        // by index. A block missing one field shifts every later pairing.
        var operations = Regex.Matches(
            text,
            @"permission\s+to\s+perform\s+the\s+""(?<value>[^""]+)""",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant
        );

        var permissions = Regex.Matches(
            text,
            @"^[\s•\-\*]*(?:Permission|Permiso)\s*:\s*(?<value>.+?)\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.CultureInvariant
        );

        var permissionCodes = Regex.Matches(
            text,
            @"^[\s•\-\*]*(?:Permission code|Código de permiso|Codigo de permiso)\s*:\s*(?<value>.+?)\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.CultureInvariant
        );

        var users = Regex.Matches(
            text,
            @"^[\s•\-\*]*(?:User|Usuario)\s*:\s*(?<value>.+?)\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.CultureInvariant
        );

        var machines = Regex.Matches(
            text,
            @"^[\s•\-\*]*(?:Machine|Equipo)\s*:\s*(?<value>.+?)\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.CultureInvariant
        );

        // Only as many errors are built as the scarcest field allows. For example, 3 operations
        // but 2 machine lines give 2 errors.
        var count = new[]
        {
            operations.Count,
            permissions.Count,
            permissionCodes.Count,
            users.Count,
            machines.Count
        }.Min();

        for (var i = 0; i < count; i++)
        {
            result.Add(new SecurityPermissionError
            {
                Operation = Clean(operations[i].Groups["value"].Value, trimTrailingDot: false),
                Permission = Clean(permissions[i].Groups["value"].Value, trimTrailingDot: true),
                PermissionCode = Clean(permissionCodes[i].Groups["value"].Value, trimTrailingDot: true),
                User = Clean(users[i].Groups["value"].Value, trimTrailingDot: true),
                Machine = Clean(machines[i].Groups["value"].Value, trimTrailingDot: true)
            });
        }

        return result;
    }

    /// <summary>
    /// The template quotes the operation placeholder, so only the inner closing and opening marks
    /// are inserted. For example, A, B, C becomes A", "B" and "C.
    /// </summary>
    private static string JoinForOperationPlaceholder(IList<string> values, bool isSpanish)
    {
        if (values == null || values.Count == 0)
            return string.Empty;

        if (values.Count == 1)
            return values[0];

        if (isSpanish)
            return Join(values, "» y «", "», «");

        return Join(values, "\" and \"", "\", \"");
    }

    private static string JoinPlain(IList<string> values, bool isSpanish)
    {
        if (values == null || values.Count == 0)
            return string.Empty;

        var lastSeparator = isSpanish ? " y " : " and ";
        return Join(values, lastSeparator, ", ");
    }

    private static string Join(IList<string> values, string lastSeparator, string normalSeparator)
    {
        if (values.Count == 1)
            return values[0];

        if (values.Count == 2)
            return values[0] + lastSeparator + values[1];

        // For example, [a, b, c] with " and " and ", " gives "a, b and c". No comma goes before
        // the last item.
        return string.Join(normalSeparator, values.Take(values.Count - 1)) + lastSeparator + values[^1];
    }

    private static bool IsSpanishResource(string format)
    {
        if (string.IsNullOrWhiteSpace(format))
            return false;

        // Matching is loose. An English text that contains the word "Permiso" or "Usuario" would
        // also count as Spanish.
        return format.Contains("No puede realizar", StringComparison.OrdinalIgnoreCase) ||
               format.Contains("Más detalles", StringComparison.OrdinalIgnoreCase) ||
               format.Contains("Permiso", StringComparison.OrdinalIgnoreCase) ||
               format.Contains("Usuario", StringComparison.OrdinalIgnoreCase);
    }

    private static string? Clean(string? value, bool trimTrailingDot)
    {
        if (value == null)
            return null;

        value = value.Trim();

        if (trimTrailingDot)
            value = value.TrimEnd('.', ',', ';').Trim();

        return value;
    }

    private static bool NotEmpty(string? value)
    {
        return !string.IsNullOrWhiteSpace(value);
    }
}
