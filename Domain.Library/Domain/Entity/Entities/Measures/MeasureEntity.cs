namespace Domain.Entity.Entities.Measures;

/// <summary>
/// Row of measures: a measure of a module, its last value (a number or text, or labelled values as JSON) and
/// its history (one raw entry a line, as SRL.Mappings.Measurement.Measure reads them).
/// </summary>
public class MeasureEntity
{
    public int Id { get; set; }
    public int ModuleId { get; set; }
    public int? TemplateId { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public int MeasureType { get; set; }
    public string? Expression { get; set; }
    public string? InternExpression { get; set; }
    public string? Indicator { get; set; }
    public string? ExecutionLog { get; set; }
    public DateTime? LastCalculationDate { get; set; }
    public string? Engineer { get; set; }
    public int ValueType { get; set; }
    public string? ValueString { get; set; }
    public string? ValueDictionary { get; set; }
    public string? MeasurementUnit { get; set; }
    public string? ToleranceOperator { get; set; }
    public double? ToleranceValue { get; set; }
    public float? ThresholdMax { get; set; }
    public float? ThresholdMin { get; set; }
    public bool? ShowAsPercentage { get; set; }
    public bool? ShowThreshold { get; set; }
    public string? History { get; set; }
}
