namespace Domain.Entity.Entities.TechnicalManagement;

/// <summary>
/// Row of tm_types: a user-defined workproduct type, for one module or (module 0) for all.
/// </summary>
public class TechnicalManagementTypeEntity
{
    public string TypeInSource { get; set; } = string.Empty;
    public string? DisplayName { get; set; }
    public int ModuleId { get; set; }
}
