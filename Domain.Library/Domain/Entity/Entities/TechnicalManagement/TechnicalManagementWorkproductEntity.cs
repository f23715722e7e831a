namespace Domain.Entity.Entities.TechnicalManagement;

/// <summary>
/// Row of tm_workproducts: a technical-management workproduct of an analysis module.
/// </summary>
public class TechnicalManagementWorkproductEntity
{
    public int Id { get; set; }
    public int ModuleId { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string TypeInSource { get; set; } = string.Empty;
    public string? LastModifiedBy { get; set; }
    public DateTime? LastModificationDate { get; set; }
    public List<TechnicalManagementAttributeValueEntity> Attributes { get; set; } = new();
}
