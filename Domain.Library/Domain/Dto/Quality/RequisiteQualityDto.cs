namespace Domain.Dto.Quality;

/// <summary>
/// The stored quality of one requirement of a module (IrqaRequisite).
/// </summary>
public class RequisiteQualityDto
{
    public int Id { get; set; }
    public string? InternalCode { get; set; }
    public string? Header { get; set; }
    public string? Text { get; set; }
    public DateTime? QualityDate { get; set; }
    public int? QualityId { get; set; }
    public double? QualityValue { get; set; }
}
