namespace SRL.Mappings.Core.Traceability;

/// <summary>
/// Review state of a trace.
/// </summary>
public enum TraceState
{
    NoState = 0,
    Suspect = 1,
    Validated = 2,
    Rejected = 3
}
