namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// What an Active Directory validation rule names, in the order the rule window lists them.
    /// </summary>
    public enum ADRuleKind
    {
        Group = 0,
        User = 1,
        Computer = 2
    }
}
