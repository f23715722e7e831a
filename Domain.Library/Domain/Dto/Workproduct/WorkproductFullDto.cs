using Domain.Dto.Cake;

namespace Domain.Dto.Workproduct;

/// <summary>
/// A workproduct of a module (its root), with its description and properties.
/// </summary>
public class WorkproductFullDto
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public string? Header { get; set; }

    /// <summary>
    /// The description as plain text.
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// The description as HTML; loaded only when the query asks for it.
    /// </summary>
    public string? DescriptionHtml { get; set; }
    public string? CodeInSource { get; set; }

    /// <summary>
    /// The module the workproduct belongs to.
    /// </summary>
    public int RootId { get; set; }

    /// <summary>
    /// The parent workproduct; 0 for a top-level one.
    /// </summary>
    public int ParentId { get; set; }
    public int? ArtifactTypeJC { get; set; }
    public DateTime? LastModificationDate { get; set; }
    public string? LastModifiedBy { get; set; }
    public List<MetadataDto>? Metas { get; set; }
}
