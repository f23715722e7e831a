namespace Cake.Engine.Enums
{
    /// <summary>
    /// How an artifact is related to another one when its related artifacts are asked for.
    /// </summary>
    public enum CAKEArtifactsReferenceType
    {
        /// <summary>
        /// The artifact is the father: the artifacts made under it.
        /// </summary>
        Father
    }
}
