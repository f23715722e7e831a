namespace Domain.Dto.Security;

/// <summary>
/// An Active Directory rule of a role: a user or a group name (RuleType is an ActiveDirectoryRules value).
/// </summary>
public class SecurityRuleDto
{
    public int RuleType { get; set; }
    public string RuleName { get; set; } = string.Empty;
}
