namespace Domain.Dto.Measures;

/// <summary>
/// One value of a measure at a date (and milestone): a number (ValueString) or labelled values (ValueDictionary).
/// </summary>
public class MeasureHistoryEntryDto
{
    public DateTime? Date { get; set; }
    public string Author { get; set; } = string.Empty;
    public int ValueType { get; set; }
    public string? ValueString { get; set; }
    public Dictionary<string, string>? ValueDictionary { get; set; }
    public string? MilestoneName { get; set; }
    public string? ThresholdMax { get; set; }
    public string? ThresholdMin { get; set; }
}
