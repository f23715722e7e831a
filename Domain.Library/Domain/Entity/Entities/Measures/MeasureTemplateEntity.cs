namespace Domain.Entity.Entities.Measures;

/// <summary>
/// Row of measure_templates: a system measure that the modules' measures are made from.
/// </summary>
public class MeasureTemplateEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public int MeasureType { get; set; }
}
