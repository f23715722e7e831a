using Cake.Enums;

namespace Domain.Entity.Entities.Security;

/// <summary>
/// Row of module_access: who holds the edit lock of a module, and since when.
/// </summary>
public class ModuleAccessEntity
{
    public int ModuleId { get; set; }
    public string UserName { get; set; } = string.Empty;
    public AccessLevelType AccessLevel { get; set; }
    public DateTime AcquiredAtUtc { get; set; }
}
