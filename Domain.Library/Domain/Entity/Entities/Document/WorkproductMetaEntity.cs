using Domain.Model.Cake;

namespace Domain.Entity.Entities.Document;

/// <summary>
/// Row of workproduct_metas: a tag/value property of a workproduct.
/// </summary>
public class WorkproductMetaEntity
{
    public int Id { get; set; }
    public int WorkproductId { get; set; }
    public string Tag { get; set; } = string.Empty;
    public string? Value { get; set; }
    public MetaTagValueType ValueType { get; set; }
    public bool IsMetaproperty { get; set; }
}
