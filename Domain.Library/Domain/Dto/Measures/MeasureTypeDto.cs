namespace Domain.Dto.Measures;

/// <summary>
/// A measure template (system measure) that measures of modules are made from.
/// </summary>
public class MeasureTypeDto
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public MeasureType MeasureType { get; set; }
}
