namespace Domain.Entity.Entities.Versions;

/// <summary>
/// Row of workproduct_versions: a workproduct as it was (Content: its JSON) when the version was made.
/// </summary>
public class WorkproductVersionEntity
{
    public int Id { get; set; }
    public int WorkproductId { get; set; }
    public int VersionId { get; set; }
    public string? Name { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime CreationDate { get; set; }
    public DateTime? LastModificationDate { get; set; }
    public string Content { get; set; } = string.Empty;
}
