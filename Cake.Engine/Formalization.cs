namespace Cake.Engine
{
    /// <summary>
    /// A user formalization: the method (assembly, class, method) that turns an input into an artifact.
    /// </summary>
    public partial class Formalization : CAKEElement
    {
        public Formalization(CAKEEngine Engine, int InternalCode, string Reflexion_Assembly, string Reflexion_Class, string Reflexion_Method)
            : base(Engine, InternalCode)
        {
            this.Reflexion_Assembly = Reflexion_Assembly;
            this.Reflexion_Class = Reflexion_Class;
            this.Reflexion_Method = Reflexion_Method;
        }

        public string Reflexion_Assembly { get; set; }

        public string Reflexion_Class { get; set; }

        public string Reflexion_Method { get; set; }
    }
}
