namespace Cake.PreservationWatch.Infrastructure.Configuration.AiServiceConfiguration;

/// <summary>
/// Settings of the candidate generators (configuration section "AiService").
/// </summary>
public sealed class AiServiceOptions
{
    /// <summary>
    /// Configuration section name in appsettings.json.
    /// </summary>
    public const string SectionName = "AiService";

    /// <summary>
    /// When true, the LLM generator answers from its built-in simulation instead of the LLM service.
    /// </summary>
    public bool UseSimulation { get; set; }

    /// <summary>
    /// When true, the LLM configuration marked active is used; otherwise the one named <see cref="LlmName"/>.
    /// </summary>
    public bool UseActiveLlms { get; set; } = true;

    /// <summary>
    /// Name of the LLM configuration to use when <see cref="UseActiveLlms"/> is false.
    /// </summary>
    public string LlmName { get; set; } = string.Empty;

    /// <summary>
    /// Candidates with a lower confidence (0..1) are dropped.
    /// </summary>
    public double MinConfidenceThreshold { get; set; } = 0.5;

    /// <summary>
    /// Settings of the deterministic generator, which indexes scraped text with the engine's patterns tree.
    /// </summary>
    public CakeAnalysisOptions? CakeAnalysisOptions { get; set; }
}
