namespace Domain.Dto.Versions;

/// <summary>
/// A saved version of a workproduct: its number (1, 2, ... per workproduct), name, author and date, and when the
/// workproduct it holds was last modified.
/// </summary>
public class VersionDto
{
    public int VersionId { get; set; }
    public int WorkproductId { get; set; }
    public string? Name { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime CreationDate { get; set; }
    public DateTime? LastModificationDate { get; set; }
}
