namespace Quasator.Next.Domain.Configuration;

/// <summary>
/// Per-environment authentication configuration, bound from the
/// <c>Authentication</c> section of <c>AppSettings.&lt;Env&gt;.json</c>.
/// </summary>
public class AuthenticationOptions
{
    /// <summary>
    /// Configuration section name in appsettings (and ACS via overlay).
    /// </summary>
    public const string SectionName = "Authentication";

    /// <summary>
    /// Active mode. The validator refuses to boot if this names a scheme whose
    /// registration is incomplete.
    /// </summary>
    public AuthenticationMode Mode { get; set; } = AuthenticationMode.Both;

    /// <summary>
    /// Per-tab idle timeout in minutes. Captured into the JWT <c>sst</c>
    /// claim at sign-in and honored by the middleware on every request.
    /// </summary>
    public int SessionIdleTimeoutMinutes { get; set; } = 60;

    /// <summary>
    /// How often the hosted sweep stamps <c>tokens.logout_utc</c> on expired rows.
    /// </summary>
    public int SessionSweepIntervalSeconds { get; set; } = 300;

    /// <summary>
    /// When true, the native-login fail path surfaces the Windows-AD block reason and remaining
    /// time delegated by <c>WindowsBlockValidationResponse</c>. Defaults to false (generic
    /// rejection only) to mitigate account enumeration. Enable only during the Windows-AD block
    /// rollout.
    /// </summary>
    public bool EnforceWindowsAdRules { get; set; } = false;

    /// <summary>
    /// Diagnostic mode: cookies are emitted with <c>SameSite=Lax</c> and
    /// <c>SecurePolicy=None</c> so the post-login GET can be inspected in browser
    /// DevTools and curl. Must be false in production.
    /// </summary>
    public bool EnableAuthDiagnostics { get; set; } = false;

    /// <summary>
    /// Secure mode for auth cookies (PSP-ITM-SES-032 §6.3.6 / SEC7). One of
    /// <c>Auto</c> (default — mirrors the current request scheme, so HTTPS in production
    /// and HTTP on http-only dev), <c>Always</c> (force <c>CookieSecurePolicy.Always</c> so
    /// cookies are HTTPS-only even on the dev/QA HTTP listener), or <c>Never</c> (drop
    /// the Secure attribute even on HTTPS — emergency-only escape hatch when a header-strip
    /// rewrite or post-LB protocol mismatch requires it).
    /// </summary>
    public CookieSecureMode CookieSecure { get; set; } = CookieSecureMode.Auto;
}
