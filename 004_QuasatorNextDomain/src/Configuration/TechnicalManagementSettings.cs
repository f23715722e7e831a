namespace Quasator.Next.Domain.Configuration;

/// <summary>
/// Settings for the Technical Management dashboards (scored issues — cross-paradigm). Values map to <c>AppSettings.json</c> section <c>TechnicalManagement</c>.
/// Technological Application TTL and starvation restart are on <c>SearchProxyStrategyOptions</c> (section <c>SearchProxyStrategy</c>).
/// </summary>
public class TechnicalManagementSettings
{
    /// <summary>Configuration section name.</summary>
    public const string SectionName = "TechnicalManagement";

    /// <summary>
    /// Type name (or catalog synonym) for problem reports.
    /// </summary>
    public string ProblemReportTypeInSource { get; set; } = "PROBLEM_REPORT";

    /// <summary>
    /// Type name (or catalog synonym) for peer reviews.
    /// </summary>
    public string PeerReviewTypeInSource { get; set; } = "PEER_REVIEW";

    /// <summary>
    /// Type name (or catalog synonym) for lessons learned.
    /// </summary>
    public string LessonLearnedTypeInSource { get; set; } = "LESSON_LEARNED";

    /// <summary>
    /// Type name (or catalog synonym) for decisions.
    /// </summary>
    public string DecisionTypeInSource { get; set; } = "DECISION";

    /// <summary>
    /// Type name (or catalog synonym) for risk registers.
    /// </summary>
    public string RiskTypeInSource { get; set; } = "RISK";
}
