namespace SRL.Mappings.Core.Traceability;

/// <summary>
/// A traceability project: the traceability modules between the modules of a set of documents.
/// </summary>
public class TraceabilityProject : MappeableElement
{
    protected override string? SASTable => "traceability_projects";
}
