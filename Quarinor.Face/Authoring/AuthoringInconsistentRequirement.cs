namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A requirement inconsistent with the one being authored.
    /// </summary>
    public partial class AuthoringInconsistentRequirement
    {
        public string Code { get; set; }

        public string Text { get; set; }
    }
}
