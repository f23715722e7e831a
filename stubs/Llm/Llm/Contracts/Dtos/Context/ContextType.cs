// Stand-in for Llm.Contracts.Dtos.Context.ContextType (the kinds of context the assistant is given).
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
