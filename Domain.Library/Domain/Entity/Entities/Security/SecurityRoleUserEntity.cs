namespace Domain.Entity.Entities.Security;

/// <summary>
/// Row of security_role_users: a user (by internal code) assigned to a role.
/// </summary>
public class SecurityRoleUserEntity
{
    public int RoleId { get; set; }
    public int UserCode { get; set; }
}
