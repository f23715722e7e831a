/*
 * Exposes the anonymous session endpoints that sign users in, report the current authentication
 * state and sign them out. Password and Windows sign-in both validate the user first. They then
 * create or fetch a session cache entry keyed by username and device, and only after that succeeds
 * issue a JWT, which is written as a cookie. The configured authentication mode decides which
 * sign-in path answers, and the probe endpoints read the same mode to tell the client what to
 * offer. Logout drops the cache entry for the token's username and device, then expires the auth
 * and anti-forgery cookies.
 */
using Cake.Services.Core.Managers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.RateLimiting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Domain.Dtos;
using Quasator.Next.Infrastructure.Managers;
using Quasator.Next.Infrastructure.Utils;
using Quasator.Next.Services.Authentication;
using System.Security.Claims;

namespace Quasator.Next.Services.Controllers
{
    /// <summary>
    /// Because the whole controller is anonymous, no action is rejected for lacking a token; each
    /// action inspects User itself to tell signed-in callers from anonymous ones.
    /// </summary>
    [Route("session")]
    [AllowAnonymous] // Override global [Authorize] attribute
    public class SessionController : ControllerBase
    {
        /// <summary>
        /// Supplies the settings passed to the password check, and the database type, server and
        /// name echoed back on a successful password login.
        /// </summary>
        private readonly CakeSettings CakeSettings;
        private readonly AiServiceOptions _aiOptions;
        private readonly IConfiguration _configuration;
        private readonly JwtTokenService _jwtTokenService;
        /// <summary>
        /// Holds per-user, per-device session entries; both sign-in paths populate it before a
        /// token is issued, and logout removes the matching entry.
        /// </summary>
        private readonly Infrastructure.Session.SesNextSessionCache _sessionCache;
        private readonly AuthenticationOptions _authOptions;
        private readonly ILogger<SessionController> _logger;

        /// <summary>
        /// The same text is returned for password rejections and for the Windows challenge, so a
        /// caller cannot tell a wrong username from a wrong password.
        /// </summary>
        private const string InvalidUserOrPassword = "Invalid user or Password";

        public SessionController(
            CakeSettings cakeSettings,
            IConfiguration configuration,
            Microsoft.Extensions.Options.IOptions<AiServiceOptions> aiOptions,
            JwtTokenService jwtTokenService,
            Infrastructure.Session.SesNextSessionCache sessionCache,
            Microsoft.Extensions.Options.IOptions<AuthenticationOptions> authOptions,
            ILogger<SessionController> logger)
        {
            CakeSettings = cakeSettings;
            // Option values are read once here, so the authentication mode and diagnostics switch
            // stay fixed for this controller instance.
            _aiOptions = aiOptions.Value;
            _configuration = configuration;
            _jwtTokenService = jwtTokenService;
            _sessionCache = sessionCache;
            _authOptions = authOptions.Value;
            _logger = logger;
        }

        /// <summary>
        /// Resolves the authenticated username from the current principal. Works for
        /// both JWT tokens (claim 'sub' / NameIdentifier) and Windows authentication.
        /// </summary>
        private string? GetUsernameFromPrincipal()
        {
            // Identity.Name is tried first, then NameIdentifier, then the raw "sub" claim, so a
            // token whose name lands in either claim still resolves; with none present the result
            // is null, and Logout then skips the cache removal.
            return User?.Identity?.Name
                   ?? User?.FindFirst(ClaimTypes.NameIdentifier)?.Value
                   ?? User?.FindFirst("sub")?.Value;
        }

        /// <summary>
        /// Resolves the per-device identifier from the caller's identity (the JWT
        /// 'device_id' claim).
        /// </summary>
        private string? GetDeviceIdFromPrincipal()
        {
            // Gives null for a principal without the claim, such as a Windows principal; Logout
            // then falls back to an empty device id.
            return User?.FindFirst("device_id")?.Value;
        }

        /// <summary>
        /// Forbid any browser or intermediary caching of the token-bearing responses.
        /// </summary>
        private void NoStore()
        {
            Response.Headers.CacheControl = "no-store, no-cache, must-revalidate";
            Response.Headers.Pragma = "no-cache";
            Response.Headers.Expires = "0";
        }

        /// <summary>
        /// Whether username/password login is available on this deployment.
        /// </summary>
        private bool PasswordLoginEnabled =>
            _authOptions.Mode != Domain.Configuration.AuthenticationMode.WindowsOnly;

        /// <summary>
        /// Whether Windows integrated authentication is available on this deployment.
        /// </summary>
        private bool WindowsLoginEnabled =>
            _authOptions.Mode != Domain.Configuration.AuthenticationMode.JwtOnly;

        [HttpPost]
        [Route("login")]
        [EnableRateLimiting("auth")]
        public async Task<ObjectResult> Login([FromBody] LoginRequestDto? request)
        {
            // Only WindowsOnly mode refuses password login with 403; any other mode, JwtOnly
            // included, lets it through.
            if (!PasswordLoginEnabled)
            {
                NoStore();
                return StatusCode(403, new { msg = "Password login is not available on this deployment." });
            }
            // A whitespace-only username or password counts as missing and gets 400 before any
            // credential check runs.
            if (request == null || string.IsNullOrWhiteSpace(request.Username) ||
                string.IsNullOrWhiteSpace(request.Password))
            {
                return StatusCode(400, new { msg = "Invalid request data" });
            }

            // The normalized value is the key for everything after this point: the credential
            // check, the session cache, the token and the response body. An empty result is
            // rejected like a missing username.
            var usernameKey = UserNameNormalizer.Normalize(request.Username);
            if (string.IsNullOrEmpty(usernameKey))
            {
                return StatusCode(400, new { msg = "Invalid request data" });
            }

            bool userIsAdmin = false;
            // userIsAdmin starts false and is set through ref by the credential check; it then
            // goes into the token and the response.
            var isValidUser = SesNextSessionManager.Login(CakeSettings, usernameKey, request.Password, ref userIsAdmin);

            if (!isValidUser)
            {
                // A failed attempt is logged with the remote address, or "unknown" when the
                // connection has none, while the client only gets the generic 401 text.
                var remoteIp = HttpContext.Connection.RemoteIpAddress?.ToString() ?? "unknown";
                _logger.LogWarning("Failed login for {Username} from {IP} (CAKE rejected credentials)",
                    usernameKey, remoteIp);
                return StatusCode(401, new { msg = InvalidUserOrPassword });
            }

            // The normalized device id is passed to both the session cache and the token issuer,
            // so a later logout can rebuild the same cache key from the token.
            var deviceId = DeviceId.Normalize(request.DeviceId);

            try
            {
                // The session has to exist before a token goes out. If creation throws, the method
                // returns 503 and writes no cookie, so a client is not left holding a token
                // without a backing session.
                await _sessionCache.GetOrCreateAsync(usernameKey, deviceId);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Could not create the CAKE session for {Username}", usernameKey);
                return StatusCode(503, new { msg = "The user session could not be initialised. Please try again later." });
            }

            // The expiry is used twice: as the cookie lifetime passed to the writer and as
            // expiresAt in the response body.
            var (token, expiresAt) = _jwtTokenService.IssueToken(usernameKey, userIsAdmin, deviceId);

            NoStore();
            Authentication.AuthCookieWriter.Append(HttpContext, _jwtTokenService.CookieName, token, expiresAt, _authOptions);

            // Only the first eight characters of the device id are logged, via ShortDevice.
            _logger.LogInformation("Login successful for {Username} (isAdmin: {IsAdmin}, device: {DeviceId}, cookie: {Cookie})",
                usernameKey, userIsAdmin, ShortDevice(deviceId),
                Authentication.AuthCookieWriter.DescribeEmittedCookie(HttpContext));
            return StatusCode(200, new
            {
                success = true,
                msg = "Login successful",
                expiresAt,
                isAdmin = userIsAdmin,
                username = usernameKey,
                dbType = CakeSettings.DbType,
                dbServer = CakeSettings.DbServer,
                dbName = CakeSettings.DbName
            });
        }

        [HttpGet]
        [Route("validate")]
        public ObjectResult Validate()
        {
            NoStore();
            // For a token caller, isAdmin counts only when the claim is exactly the lowercase
            // string "true"; "True" or a missing claim gives false. windowsAvailable needs both a
            // mode that allows Windows sign-in and a Windows identity on the request.
            if (WindowsIdentityResolver.IsJwtPrincipal(User))
            {
                return StatusCode(200, new
                {
                    valid = true,
                    username = GetUsernameFromPrincipal(),
                    isAdmin = User.FindFirst("isAdmin")?.Value == "true",
                    windowsAvailable = WindowsLoginEnabled
                        && WindowsIdentityResolver.HasWindowsIdentity(HttpContext),
                    msg = "Auth is valid"
                });
            }

            // Anonymous request. Report whether a Windows identity is available
            // so the login screen can offer Windows sign-in.
            return StatusCode(200, new
            {
                valid = false,
                windowsAvailable = WindowsLoginEnabled
                    && WindowsIdentityResolver.HasWindowsIdentity(HttpContext),
                msg = "No valid authentication found"
            });
        }

        [HttpPost]
        [Route("logout")]
        public async Task<ObjectResult> Logout()
        {
            // An anonymous caller has no username, so cache removal is skipped, but the cookies
            // below are still expired and the call still succeeds.
            var userNameToLogout = GetUsernameFromPrincipal();
            if (!string.IsNullOrEmpty(userNameToLogout))
            {
                // A token without a device claim uses an empty device id as the removal key.
                var deviceId = GetDeviceIdFromPrincipal() ?? string.Empty;
                await _sessionCache.RemoveAsync(userNameToLogout, deviceId);
            }

            // The auth cookie is expired only when the request sent it, so callers that never had
            // one get no Set-Cookie for it.
            if (Request.Cookies.ContainsKey(_jwtTokenService.CookieName))
            {
                Authentication.AuthCookieWriter.Expire(HttpContext, _jwtTokenService.CookieName, _authOptions);
            }

            // Expire the anti-forgery cookies as well.
            foreach (var cookieName in Request.Cookies.Keys)
            {
                // Cookies are matched by the framework's default anti-forgery prefix, compared
                // ordinally and therefore case-sensitively.
                if (cookieName.StartsWith(".AspNetCore.Antiforgery.", StringComparison.Ordinal))
                {
                    // Browsers reject SameSite=None without Secure, so None is used only over
                    // HTTPS and Lax otherwise. The expiry one day in the past makes the browser
                    // delete the cookie.
                    var secure = Authentication.AuthCookieWriter.IsHttps(HttpContext, _authOptions);
                    Response.Cookies.Append(cookieName, string.Empty, new CookieOptions
                    {
                        HttpOnly = true,
                        SameSite = secure ? SameSiteMode.None : SameSiteMode.Lax,
                        Secure = secure,
                        Expires = DateTime.UtcNow.AddDays(-1),
                        Path = "/"
                    });
                }
            }

            NoStore();
            return StatusCode(200, new { success = true, msg = "Logout successful" });
        }

        [HttpGet]
        [Route("auth-method")]
        [AllowAnonymous]
        public ObjectResult GetAuthMethod()
        {
            NoStore();
            // The JWT state and the Windows name are computed once for all three branches. The
            // Windows name is looked up only when the mode allows Windows sign-in; otherwise it
            // stays null and hasWindowsAuth is false.
            bool isJwtAuthenticated = WindowsIdentityResolver.IsJwtPrincipal(User);
            string? currentJwtUser = isJwtAuthenticated ? GetUsernameFromPrincipal() : null;

            var windowsUserName = WindowsLoginEnabled
                ? WindowsIdentityResolver.GetWindowsUserName(HttpContext)
                : null;
            bool hasWindowsAuth = windowsUserName != null;

            // A caller with a valid token is reported as jwt even when a Windows identity is also
            // present.
            if (isJwtAuthenticated)
            {
                return StatusCode(200, new
                {
                    currentMethod = "jwt",
                    isAuthenticated = true,
                    currentUser = currentJwtUser,
                    hasWindowsAuth,
                    windowsUserName,
                    hasJwtAuth = PasswordLoginEnabled,
                    msg = "Already authenticated"
                });
            }
            // This branch is reached only by anonymous callers. It reports the Windows name as
            // currentUser while isAuthenticated stays false, since no token has been issued yet.
            if (hasWindowsAuth)
            {
                // A valid Windows identity on an anonymous request.
                return StatusCode(200, new
                {
                    currentMethod = "windows",
                    isAuthenticated = false,
                    currentUser = windowsUserName,
                    hasWindowsAuth = true,
                    windowsUserName,
                    hasJwtAuth = PasswordLoginEnabled,
                    msg = "Windows Authentication available"
                });
            }
            // Anonymous and no Windows identity: password login only, or
            // Windows-only with no identity.
            return StatusCode(200, new
            {
                currentMethod = PasswordLoginEnabled ? "jwt" : "windows",
                isAuthenticated = false,
                hasWindowsAuth = false,
                currentUser = (string?)null,
                hasJwtAuth = PasswordLoginEnabled,
                msg = PasswordLoginEnabled ? "Login required" : "Windows Authentication required"
            });
        }

        [HttpGet]
        [Route("windowsAuthentication")]
        [AllowAnonymous]
        public async Task<ObjectResult> WindowsAuthentication()
        {
            NoStore();
            // Only JwtOnly mode refuses here, answering 403.
            if (!WindowsLoginEnabled)
            {
                return StatusCode(403, new { msg = "Windows authentication is not available on this deployment.", windowsAuthAvailable = false });
            }
            // A Referer containing "/editor-extension" sets this flag, which is only logged and
            // echoed as isIframe in the later responses.
            var isHtmlRequest = Request.Headers.ContainsKey("Referer") &&
                Request.Headers["Referer"].ToString().Contains("/editor-extension");
            var userName = WindowsIdentityResolver.GetWindowsUserName(HttpContext);
            // The full name, when present, is preferred for the Active Directory rule match. The
            // short name keys the session cache and the token.
            var fullUserName = WindowsIdentityResolver.GetWindowsFullName(HttpContext);

            _logger.LogInformation(
                "Windows authentication request: user={User} (full={FullUser}), authScheme={AuthScheme}, principal={Principal}, isAuthenticated={IsAuthenticated}, iframe={IsIframe}, scheme={Scheme}, isHttps={IsHttps}",
                userName ?? "<null>",
                fullUserName ?? "<null>",
                WindowsIdentityResolver.GetAuthorizationScheme(HttpContext) ?? "<none>",
                User?.Identity?.AuthenticationType ?? "<null>",
                User?.Identity?.IsAuthenticated ?? false,
                isHtmlRequest,
                Request.Scheme,
                Authentication.AuthCookieWriter.IsHttps(HttpContext, _authOptions));

            // With no Windows identity, the method answers 401 with two WWW-Authenticate headers,
            // Negotiate then NTLM, so the browser can start integrated authentication and retry
            // the request.
            if (string.IsNullOrEmpty(userName))
            {
                // Challenge the browser for Negotiate/NTLM.
                Response.Headers.Append("WWW-Authenticate", "Negotiate");
                Response.Headers.Append("WWW-Authenticate", "NTLM");
                _logger.LogWarning(
                    "Windows authentication rejected: no Windows identity in the request (authScheme={AuthScheme}, iframe={IsIframe})",
                    WindowsIdentityResolver.GetAuthorizationScheme(HttpContext) ?? "<none>",
                    isHtmlRequest);
                return StatusCode(401, new { msg = InvalidUserOrPassword, windowsAuthAvailable = true, isIframe = isHtmlRequest });
            }

            // Unlike password login, the device id comes from the deviceId query parameter; when
            // that parameter is absent, null is passed to the normalizer.
            var deviceId = DeviceId.Normalize(Request.Query["deviceId"].FirstOrDefault());

            bool isAdmin = false;
            bool userFound = false;

            // The rule check runs against the shared server session. If that session or its data
            // store is missing, userFound and isAdmin both stay false.
            if (SessionManager.GetSession<Infrastructure.Session.SesNextSession>(
                    SesNextSessionManager.Internal_SessionId, out var sesNextSession))
            {
                if (sesNextSession?.DataStore != null)
                {
                    userFound = sesNextSession.DataStore.Users.ValidateLdap(fullUserName ?? userName, ref isAdmin);
                    // The active AD user is set whenever the data store exists, whether or not a
                    // rule matched.
                    sesNextSession.Engine.SetActiveADUser(fullUserName ?? userName, userName);
                }
            }

            if (!userFound)
            {
                _logger.LogWarning(
                    "Windows authentication for {User} did not match any Active Directory rule (enforceWindowsAdRules={Enforce})",
                    userName, _authOptions.EnforceWindowsAdRules);
                // Without enforcement, an unmatched account still continues to a token, carrying
                // whatever admin flag the check left (false when no server session was found).
                if (_authOptions.EnforceWindowsAdRules)
                {
                    return StatusCode(403, new { msg = "The Windows account is not authorized to access this application.", windowsAuthAvailable = false, isIframe = isHtmlRequest });
                }
            }

            try
            {
                // The cache entry is keyed by the short name, the same name the token carries, so
                // logout removes the same entry.
                await _sessionCache.GetOrCreateAsync(userName, deviceId);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Could not create the CAKE session for {Username}", userName);
                return StatusCode(503, new { msg = "The user session could not be initialised. Please try again later." });
            }

            var (token, expiresAt) = _jwtTokenService.IssueToken(userName, isAdmin, deviceId);

            Authentication.AuthCookieWriter.Append(HttpContext, _jwtTokenService.CookieName, token, expiresAt, _authOptions);

            _logger.LogInformation("Windows authentication successful for {User} (isAdmin: {IsAdmin}, device: {DeviceId}, cookie: {Cookie})",
                userName, isAdmin, ShortDevice(deviceId),
                Authentication.AuthCookieWriter.DescribeEmittedCookie(HttpContext));
            return StatusCode(200, new
            {
                username = userName,
                expiresAt,
                isIframe = isHtmlRequest,
                isAdmin,
                success = true
            });
        }

        #region Test

        [HttpGet]
        [Route("auth-debug")]
        [AllowAnonymous]
        public ObjectResult AuthDebug()
        {
            // With diagnostics off the endpoint answers 404, so it looks absent.
            if (!_authOptions.EnableAuthDiagnostics)
            {
                return StatusCode(404, new { msg = "Authentication diagnostics are disabled." });
            }

            NoStore();
            // Only the header's length is reported further down, never its content; a missing
            // header gives 0.
            var hasAuthorizationHeader = Request.Headers.Authorization.FirstOrDefault();
            var authorizationScheme = WindowsIdentityResolver.GetAuthorizationScheme(HttpContext);

            // hasServerSession is true only when the shared session lookup succeeds and returns a
            // non-null session.
            return StatusCode(200, new
            {
                scheme = Request.Scheme,
                isHttps = Authentication.AuthCookieWriter.IsHttps(HttpContext, _authOptions),
                host = Request.Host.Value,
                path = Request.Path.Value,
                xForwardedProto = Request.Headers["X-Forwarded-Proto"].FirstOrDefault(),
                remoteIp = HttpContext.Connection.RemoteIpAddress?.ToString(),
                userIdentityName = User?.Identity?.AuthenticationType,
                userName = User?.Identity?.Name,
                isAuthenticated = User?.Identity?.IsAuthenticated ?? false,
                authorizationScheme = authorizationScheme ?? "<none>",
                authorizationHeaderLength = hasAuthorizationHeader?.Length ?? 0,
                hasAuthToken = Request.Cookies.ContainsKey(_jwtTokenService.CookieName),
                hasDeviceIdClaim = GetDeviceIdFromPrincipal() != null,
                windowsUserName = WindowsIdentityResolver.GetWindowsUserName(HttpContext),
                jwtAuthEnabled = PasswordLoginEnabled,
                windowsAuthEnabled = WindowsLoginEnabled,
                authMode = _authOptions.Mode.ToString(),
                sessionCacheCount = _sessionCache.Count,
                sessionCacheMax = _sessionCache.EffectiveMaxSessionsPerUser,
                hasServerSession = SessionManager.GetSession<Infrastructure.Session.SesNextSession>(
                    SesNextSessionManager.Internal_SessionId, out var debugSession) && debugSession != null
            });
        }

        [HttpGet]
        [Route("test")]
        public ObjectResult Test()
        {
            // Reachable anonymously through the class-level attribute; it always returns 200 with
            // the body "ok".
            return StatusCode(200, "ok");
        }

        #endregion

        private static string ShortDevice(string? deviceId)
            => string.IsNullOrEmpty(deviceId) ? "<none>" : deviceId[..Math.Min(8, deviceId.Length)];
    }
}
