using Cake.Engine;

namespace Cake.DomainReuser.BLL.InverseIndexer
{
    /// <summary>
    /// A transformation as the transformation screens list and run it: the artifact that stores it (its links as
    /// grouped metaproperties, its source connection in the comments).
    /// </summary>
    public partial class Transformation
    {
        public Transformation(Artifact Artifact)
        {
            this.Artifact = Artifact;
        }

        public Artifact Artifact { get; private set; }
    }
}
