using Cake.Enums;

namespace Domain.Dto.Workproduct;

/// <summary>
/// A partial update of a workproduct: the fields left null stay as they are.
/// </summary>
public class UpdateWorkproductDto
{
    public string? Name { get; set; }
    public string? HtmlDescription { get; set; }
    public string? Header { get; set; }
    public int? RootArtifactId { get; set; }
    public int? ParentId { get; set; }
    public string? CodeInSource { get; set; }
    public ArtifactTypes? ArtifactType { get; set; }
    public List<PropertyOperationDto>? PropertyOperations { get; set; }
}
