namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// What an Active Directory validation rule does with the accounts it names.
    /// </summary>
    public enum ADRulePermission
    {
        Allow = 0,
        Deny = 1
    }
}
