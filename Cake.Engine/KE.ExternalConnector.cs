namespace Cake.Engine
{
    public partial class KE
    {
        /// <summary>
        /// The artifact an external connector loaded under this container; not saved.
        /// </summary>
        public Artifact ExternalLoadedArtifactAsReferenceNoState { get; set; }
    }
}
