namespace Domain.Entity.Entities.Document;

/// <summary>
/// Row of workproducts: an element of a module (its root), with its description, snapshot and properties.
/// </summary>
public class WorkproductEntity
{
    public int Id { get; set; }
    public int RootId { get; set; }
    public int ParentId { get; set; }
    public string? Name { get; set; }
    public string? Header { get; set; }
    public string? Description { get; set; }
    public string? DescriptionHtml { get; set; }
    public string? CodeInSource { get; set; }
    public int? ArtifactTypeJC { get; set; }
    public byte[]? Snapshot { get; set; }
    public string? LastModifiedBy { get; set; }
    public DateTime? LastModificationDate { get; set; }
    public List<WorkproductMetaEntity> Metas { get; set; } = new();
}
