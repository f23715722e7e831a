namespace Cake.Engine
{
    /// <summary>
    /// A working language of the engine; JC is its fixed code, the same in every repository.
    /// </summary>
    public partial class Language : CAKEElement
    {
        public Language(CAKEEngine Engine, int InternalCode, int JC, string Name)
            : base(Engine, InternalCode)
        {
            this.JC = JC;
            this.Name = Name;
        }

        public int JC { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
