using SRL.Mappings.SESContent;

namespace SRL.Mappings.Core.Traceability;

/// <summary>
/// A traceability module of a project: the traces from a source module (document) to a target one.
/// </summary>
public class TraceabilityModule : MappeableElement
{
    public int ProjectId { get; set; }
    public Module? Source { get; set; }
    public Module? Target { get; set; }
}
