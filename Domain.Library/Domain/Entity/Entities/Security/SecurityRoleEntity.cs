using Cake.Enums;

namespace Domain.Entity.Entities.Security;

/// <summary>
/// Row of security_roles: a role giving an access level to one module.
/// </summary>
public class SecurityRoleEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public int ModuleId { get; set; }
    public AccessLevelType AccessLevel { get; set; }
    public List<SecurityRoleUserEntity> Users { get; set; } = new();
    public List<SecurityRuleEntity> Rules { get; set; } = new();
}
