namespace Quasator.Next.Infrastructure.Utils;

/// <summary>
/// Normalizes a Windows-Authentication user identifier into the canonical
/// short SAM account name used everywhere else in the pipeline
/// (session map, audit logs, DB lookup).
/// <para>
/// IIS Windows Authentication (<c>WindowsIdentity.GetCurrent().Name</c>) emits
/// usernames in DOMAIN\user form (e.g. <c>CORP\alice</c>). UPN form
/// (<c>alice@CORP.LOCAL</c>) can also appear in some hosted-domain scenarios.
/// Returning the un-normalized value would mean auth-validate, auth-refresh
/// and user-context would each maintain independent session maps and each
/// silently re-login through a different identity.
/// </para>
/// </summary>
public static class UserNameNormalizer
{
    /// <summary>
    /// Returns the short SAM account name for <paramref name="userName"/>.
    /// <para>
    /// DOMAIN\user → user
    /// </para>
    /// <para>
    /// user@DOMAIN → user
    /// </para>
    /// Input that already looks like a short name is returned trimmed.
    /// Returns <see cref="string.Empty"/> for null or whitespace input.
    /// </summary>
    public static string Normalize(string userName)
    {
        // Null and whitespace both give the empty string. Callers must treat an empty result as no
        // user.
        if (string.IsNullOrWhiteSpace(userName)) return string.Empty;

        // Forward slash is also accepted as a separator, and the last separator wins. Example:
        // "A\B\alice" gives "alice".
        var trimmed = userName.Trim();

        // DOMAIN\user form (the only form IIS Windows-Auth emits).
        var backslashIdx = trimmed.LastIndexOfAny(new[] { '\\', '/' });
        // A trailing separator such as "CORP\" leaves the whole string in place rather than
        // returning an empty name.
        if (backslashIdx >= 0 && backslashIdx < trimmed.Length - 1)
        {
            trimmed = trimmed[(backslashIdx + 1)..].Trim();
        }

        // user@DOMAIN form (UPN) — only kept in case dev/ng endpoints pass it
        // through unchanged. Trim the suffix when present.
        var atIdx = trimmed.IndexOf('@');
        // The check is atIdx > 0, not >= 0, so a leading "@" such as "@CORP" is kept whole and
        // never becomes an empty name.
        if (atIdx > 0)
        {
            // Runs after the domain strip, so the mixed form "CORP\alice@x" also gives "alice".
            trimmed = trimmed[..atIdx].Trim();
        }

        return trimmed;
    }

    /// <summary>
    /// Convenience alias for callers that want to be explicit about receiving
    /// the short name (e.g. audit log writers).
    /// </summary>
    public static string GetShortName(string userName) => Normalize(userName);

    /// <summary>
    /// True when the current <see cref="ClaimsIdentity.AuthenticationType"/>
    /// indicates IIS Windows Authentication is active. Used by callers that
    /// also accept the "hosted-domain" Windows mode.
    /// </summary>
    public static bool IsWindowsAuthenticationType(string authenticationType)
    {
        // Only the exact values "Negotiate", "NTLM" and "Windows" match, ignoring case. Prefixes
        // and variants do not.
        if (string.IsNullOrWhiteSpace(authenticationType)) return false;
        return authenticationType.Equals("Negotiate", StringComparison.OrdinalIgnoreCase)
            || authenticationType.Equals("NTLM", StringComparison.OrdinalIgnoreCase)
            || authenticationType.Equals("Windows", StringComparison.OrdinalIgnoreCase);
    }
}
