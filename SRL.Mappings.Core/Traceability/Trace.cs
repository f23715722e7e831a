using Cake.Engine;
using SRL.Mappings.SESContent;

namespace SRL.Mappings.Core.Traceability;

/// <summary>
/// A stored trace (relationship) between two workproducts.
/// </summary>
public class Trace : MappeableElement
{
    public Workproduct? Source { get; set; }
    public Workproduct? Target { get; set; }
    public SemanticItem? Semantic { get; set; }
    public TraceState State { get; set; }
    public string Rationale { get; set; } = string.Empty;
}
