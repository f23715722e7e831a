namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A group of patterns offered to author against. Codes -1 (no group) and -2 (all groups) are
    /// pseudo-groups.
    /// </summary>
    public partial class AuthoringPatternGroup
    {
        public AuthoringPatternGroup()
        {
        }

        public AuthoringPatternGroup(int code, string name, int order)
        {
            Code = code;
            Name = name;
            Order = order;
        }

        public int Code { get; set; }

        public string Name { get; set; }

        public int Order { get; set; }
    }
}
