namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private const string UMLClassDiagramArtifactTypeName = "UML class diagram";

        /// <summary>
        /// The type of the diagrams drawn as UML class diagrams (their nodes' places are kept); added the first time it
        /// is asked for.
        /// </summary>
        public ArtifactType UMLClassDiagramArtifactType
        {
            get { return ArtifactTypeFromName(UMLClassDiagramArtifactTypeName); }
        }
    }
}
