namespace Domain.Dto.Measures;

/// <summary>
/// How a measure's value is kept: one value (Simple) or labelled values over time or categories (History).
/// </summary>
public enum MeasureType
{
    Simple,
    History
}
