/*
 * Plain settings holder for a session: feature manager, language code, audit and verbose flags, a
 * loading flag and an id.
 */
namespace Quasator.Next.Infrastructure.Session.Configuration;

public class SesSessionOptions
{
    public object FeatureManager { get; set; }
    public int LanguageJC { get; set; }
    public bool EnableAudit { get; set; }
    public bool VerboseModeEnabled { get; set; }
    public bool AvoidLoadingEngineHashesForTorvario { get; set; }
    public string Id { get; set; }

    /// <summary>
    /// Sets every property to the value it would default to anyway: null, 0 or false.
    /// </summary>
    public SesSessionOptions()
    {
        FeatureManager = null;
        LanguageJC = 0;
        EnableAudit = false;
        VerboseModeEnabled = false;
        AvoidLoadingEngineHashesForTorvario = false;
        Id = null;
    }
}
