namespace Quasator.Next.Domain.Configuration;

/// <summary>
/// Drives how SES.Web picks the LLM provider for the IA-Configurator, IA-Assistant and
/// wizard generation flows. The flags combine into one of three resolution modes (see
/// <c>AiLlmProviderResolver</c>):
/// <list type="bullet">
///   <item><description>UseActiveLlms=true (any LlmName) → tenant rows of Domain.Llm.ActiveLLMs take precedence; falls back to AppSettings.</description></item>
///   <item><description>UseActiveLlms=false, LlmName="ContractBackedProvider" → load from AppSettings.LllSettings envelope.</description></item>
///   <item><description>UseActiveLlms=false, any other LlmName → look up a specific ActiveLLMs row by name; do NOT fall back to AppSettings.</description></item>
/// </list>
/// </summary>
public class AiServiceOptions
{
    /// <summary>
    /// Configuration section name in appsettings.json
    /// </summary>
    public const string SectionName = "AiService";

    /// <summary>
    /// When true (default), the resolver consults the tenant ActiveLLMs table first. When false,
    /// selection is driven entirely by <see cref="LlmName"/> below.
    /// </summary>
    public bool UseActiveLlms { get; set; } = true;

    /// <summary>
    /// Selects which provider to use when <see cref="UseActiveLlms"/> is false:
    /// "ContractBackedProvider" → AppSettings.LllSettings envelope; any other value → ActiveLLMs row lookup.
    /// Ignored when <see cref="UseActiveLlms"/> is true.
    /// </summary>
    public string LlmName { get; set; } = "DefaultLLM";
}
