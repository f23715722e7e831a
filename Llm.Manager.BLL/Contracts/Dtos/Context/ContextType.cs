// The kinds of context the assistant is given.
namespace Llm.Contracts.Dtos.Context
{
    public enum ContextType
    {
        Connection,
        ConnectionContext,
        LanguageContext,
        MeasureReport,
        RequirementsMetricsScoring,
        Traceability
    }
}
