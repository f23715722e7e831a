namespace Domain.Entity.Entities.Security;

/// <summary>
/// Row of security_rules: an Active Directory user or group rule of a role.
/// </summary>
public class SecurityRuleEntity
{
    public int Id { get; set; }
    public int RoleId { get; set; }
    public int RuleType { get; set; }
    public string RuleName { get; set; } = string.Empty;
}
