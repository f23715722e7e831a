using Cake.Engine;
using SRL.Mappings.SESContent;

namespace SRL.Mappings.Core.Traceability;

/// <summary>
/// A trace to be created: source and target workproducts, state, type (semantic) and rationale.
/// </summary>
public class BasicTrace
{
    public BasicTrace(Workproduct source, Workproduct target, TraceState state, SemanticItem semantic, string rationale)
    {
        Source = source;
        Target = target;
        State = state;
        Semantic = semantic;
        Rationale = rationale;
    }

    public Workproduct Source { get; }
    public Workproduct Target { get; }
    public TraceState State { get; }
    public SemanticItem Semantic { get; }
    public string Rationale { get; }
}
