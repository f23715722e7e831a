namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// How the new-rule wizard opens an existing inference rule: to edit it (its steps filled from the rule).
    /// </summary>
    public enum WizardOption
    {
        EDITION
    }
}
