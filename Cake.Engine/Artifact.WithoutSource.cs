namespace Cake.Engine
{
    public partial class Artifact
    {
        /// <summary>
        /// A new artifact of the type, with no module, version, author, date, content or source address.
        /// </summary>
        public Artifact(CAKEEngine Engine, string Name, ArtifactType ArtifactType, string CodeInSource, string VisualCode,
            Language Language, bool IsTemporal, object Parent, bool IsCompound)
            : this(Engine, Name, ArtifactType, CodeInSource, VisualCode, Language, IsTemporal, Parent, IsCompound, null, null, null, null, null, null)
        {
        }
    }
}
