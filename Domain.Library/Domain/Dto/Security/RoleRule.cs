using Cake.Enums;

namespace Domain.Dto.Security;

/// <summary>
/// A security role of one module: the access level it gives, the users assigned to it by internal
/// code, and its Active Directory rules.
/// </summary>
public class RoleRule
{
    public int RoleId { get; set; }
    public string RoleName { get; set; } = string.Empty;
    public int ModuleId { get; set; }
    public AccessLevelType AccessLevel { get; set; }
    public List<int> QUASATORUsers { get; set; } = new();
    public List<SecurityRuleDto> Rules { get; set; } = new();
}
