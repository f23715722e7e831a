namespace Domain.Entity.Entities.Cake;

/// <summary>
/// Row of grammaticals: a relation word; IsTraceability marks those that may name a trace.
/// </summary>
public class GrammaticalEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public bool IsTraceability { get; set; }
}
