namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// An Active Directory validation rule: the directory item (group, user or computer: its key and name) whose
    /// accounts it allows or denies.
    /// </summary>
    public class ADRule
    {
        public ADRulePermission Permission { get; set; }

        public ADRuleKind Type { get; set; }

        /// <summary>
        /// The directory's key of the item (its distinguished name).
        /// </summary>
        public string ItemKey { get; set; }

        public string ItemName { get; set; }
    }
}
