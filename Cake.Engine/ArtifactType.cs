namespace Cake.Engine
{
    /// <summary>
    /// The kind of an artifact (a requirement, a test input, ...).
    /// </summary>
    public partial class ArtifactType : CAKEElementWithSuperType
    {
        public ArtifactType(CAKEEngine Engine, int InternalCode, string Name)
            : base(Engine, InternalCode)
        {
            this.Name = Name;
        }

        public string Name { get; set; }
    }
}
