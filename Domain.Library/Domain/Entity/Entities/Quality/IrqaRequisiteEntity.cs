namespace Domain.Entity.Entities.Quality;

/// <summary>
/// Row of the quality database's IrqaRequisite: a requirement of a block with its stored quality (schema: Quarinor.Dal/Sql/quality.mariadb.sql).
/// </summary>
public class IrqaRequisiteEntity
{
    public int Id { get; set; }
    public int BlockId { get; set; }
    public string? InternalCode { get; set; }
    public string? Header { get; set; }
    public string? Text { get; set; }
    public DateTime? QualityDate { get; set; }
    public int? QualityId { get; set; }
    public double? QualityValue { get; set; }
}
