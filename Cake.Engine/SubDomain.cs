namespace Cake.Engine
{
    /// <summary>
    /// A subdomain of the knowledge base: pattern groups belong to one.
    /// </summary>
    public class SubDomain : CAKEElement
    {
        public SubDomain(CAKEEngine Engine, string Name, int InternalCode, int Parent_InternalCode)
            : base(Engine, InternalCode)
        {
            this.Name = Name;
            this.Parent_InternalCode = Parent_InternalCode;
        }

        public string Name { get; set; }

        public int Parent_InternalCode { get; set; }
    }
}
