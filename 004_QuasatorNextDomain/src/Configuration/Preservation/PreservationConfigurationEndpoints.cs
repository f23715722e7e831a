namespace Quasator.Next.Domain.Configuration.Preservation;

/// <summary>
/// Get preservation configuration endpoints from settings.json
/// </summary>
public class PreservationConfigurationEndpoints
{
    /// <summary>
    /// Authorization endpoint.
    /// </summary>
    public string AuthorizationEndpoint { get; set; }

    /// <summary>
    /// Preservation formats endpoint.
    /// </summary>
    public string PreservationFormatsEndpoint { get; set; }

    /// <summary>
    /// User name for authorization.
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// Password for authorization.
    /// </summary>
    public string Password { get; set; }

    /// <summary>
    /// It should make the preservation endpoint work on development environment.
    /// </summary>
    public bool IsSimulation { get; set; }

    /// <summary>
    /// Parameterless constructor needed for configuration binding; it leaves every string null and
    /// IsSimulation false.
    /// </summary>
    public PreservationConfigurationEndpoints()
    { }

    /// <summary>
    /// Initializes a new instance with the given values.
    /// </summary>
    /// <param name="authorizationEndpoint">Authentication endpoint.</param>
    /// <param name="preservationFormatsEndpoint">API Rest Endpoint.</param>
    /// <param name="userName">UserName authentication value.</param>
    /// <param name="password">Authentication password.</param>
    /// <param name="isSimulation">Simulation value.</param>
    public PreservationConfigurationEndpoints(string authorizationEndpoint, string preservationFormatsEndpoint, string userName, string password, bool isSimulation)
    {
        AuthorizationEndpoint = authorizationEndpoint;
        PreservationFormatsEndpoint = preservationFormatsEndpoint;
        UserName = userName;
        Password = password;
        IsSimulation = isSimulation;
    }
}
