namespace Domain.Dto.Measures;

/// <summary>
/// A measure of a module: its definition, its last value (a number or text, or a dictionary of labelled values)
/// with its tolerance and thresholds, and its history (RawMeasureHistoryList as stored, GetMeasureHistory as read).
/// </summary>
public class MeasureDto
{
    public int Id { get; set; }
    public int ModuleId { get; set; }
    public int? TemplateId { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public MeasureType MeasureType { get; set; }
    public string? MeasureExpression { get; set; }
    public string? InternMeasureExpression { get; set; }
    public string? MeasureIndicator { get; set; }
    public string? ExecutionLog { get; set; }
    public DateTime? LastCalculationDate { get; set; }
    public string? TheEngineer { get; set; }
    public MeasureType TheValueInMeasureType { get; set; }
    public string? TheValueInMeasureString { get; set; }
    public Dictionary<string, string>? TheValueInMeasureDictionary { get; set; }
    public string? MeasurementUnit { get; set; }
    public string? MeasureToleranceOperator { get; set; }
    public double? MeasureToleranceValue { get; set; }
    public float? ThresholdMax { get; set; }
    public float? ThresholdMin { get; set; }
    public bool? ShowAsPercentage { get; set; }
    public bool? ShowThreshold { get; set; }
    public List<string>? RawMeasureHistoryList { get; set; }
    public List<MeasureHistoryEntryDto>? GetMeasureHistory { get; set; }
}
